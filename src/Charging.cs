/*
 * Tracks a phone battery level saved in PlayerPrefs. Start loads it, or uses 100 on first run,
 * raises values under 30 to 30, and starts a coroutine that drains 1 per second and pushes the
 * value to UIController. While the flag is set by the trigger or the M key, Update adds 1/6 per
 * frame up to 100. The L key or WatchedRewardedVideo refills to 100. CurrentCharging is the live
 * value; the static `_ss_Charging` is written only in Start.
 */
using UnityEngine;
using System.Collections;

public class Charging : MonoBehaviour {

	public static float _ss_Charging;

	float CurrentCharging;

	float ChargingDecreaseFactor=1.0f;

	//1.0f charging consumption after each second

	float ChargingIncreaseFactor=0.16666666666f;

	 bool _b_IncreaseCharging;

	bool _b_decreaseChargingIE;

	UIController _uiController;

	Coroutine _decreaseChargingRoutine;


    public static readonly string ChargingKey = "naam";
    void Start () {

		_uiController=FindObjectOfType<UIController> ();

		_b_IncreaseCharging=false;

		// First run: no saved key, so the level starts full and is saved immediately.
		if (!PlayerPrefs.HasKey(ChargingKey)){
			_ss_Charging=100;
			CurrentCharging=100;

			PlayerPrefs.SetFloat (ChargingKey, _ss_Charging);

			CurrentCharging=_ss_Charging;
		}
		else{

			_ss_Charging=PlayerPrefs.GetFloat(ChargingKey);

			CurrentCharging=PlayerPrefs.GetFloat(ChargingKey);

			Debug.Log(_ss_Charging+" old charging");

			//make 30% charging if reset
			if(_ss_Charging<30 || CurrentCharging<30)
			{
				// A saved value of 12 becomes 30 and is written back, so each new session starts
				// with at least 30.
				_ss_Charging=30;
				CurrentCharging=_ss_Charging;

				PlayerPrefs.SetFloat (ChargingKey, CurrentCharging);
			}
		}

		_b_decreaseChargingIE=true;
		_decreaseChargingRoutine = StartCoroutine(DecreaseCharging());


		


	}
	
	// Update is called once per frame
	void Update () {

		if(_b_IncreaseCharging)
		{
			IncreaseCharging();
		}

		// This runs after the increase check, so a true set by OnTriggerStay is used for one frame
		// and then cleared unless M is held. Charging near the car therefore depends on
		// OnTriggerStay setting it again.
		if(Input.GetKey(KeyCode.M))
		{
			_b_IncreaseCharging=true;
		}
		else
		{
			_b_IncreaseCharging=false;
		}

        if (Input.GetKey(KeyCode.L))
        {
            WatchedRewardedVideo();
        }
		
	}

	public void StopChargingDecrease()
	{
		if (_decreaseChargingRoutine != null)
		{
			StopCoroutine(_decreaseChargingRoutine);
		}
	}
	IEnumerator DecreaseCharging()
	{
		// The flag is never cleared here, so the loop only ends through StopChargingDecrease. The
		// drain has no floor at zero; the next Start raises anything under 30 back to 30.
		while (_b_decreaseChargingIE) {

						yield return new WaitForSeconds (1f);
		
						CurrentCharging -= ChargingDecreaseFactor;
		
						PlayerPrefs.SetFloat (ChargingKey, CurrentCharging);
		
						Debug.Log("charging : "+CurrentCharging);
						//uicontroller control set

						_uiController.ShowCharging(CurrentCharging);

				}

	}
	
	public void IncreaseCharging()
	{
		
				    // The cap is checked before adding, so the value can overshoot slightly: 99.9
				    // becomes about 100.07. At 60 fps this adds about 10 per second.
				    if (CurrentCharging<100f) 
				    {
				
		      		CurrentCharging += ChargingIncreaseFactor;

					PlayerPrefs.SetFloat(ChargingKey, CurrentCharging);
				
					Debug.Log("charging : "+CurrentCharging);
				    }
		
	}

	//ye charging cars ke neeche laga hoga
	//mobil ki charging isse refill hoti hai
	void OnTriggerStay(Collider other)
	{
	
		if(other.gameObject.tag=="Player")
		{
			
			_b_IncreaseCharging=true;

		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			_b_IncreaseCharging=false;

		}
	}

    public void WatchedRewardedVideo()
    {

        CurrentCharging = 100f;
        PlayerPrefs.SetFloat(ChargingKey, CurrentCharging);
    }


}
