/*
 * Polls the distance to the player once per second and shows UIController's get-in button when the
 * player is within `_f_CarAndPlayerDistance`. Polling can be cancelled and restarted through the
 * public methods. ResetKinemetics gives the rigidbody back to physics, and MissionFailed forwards
 * to UIController.
 */
using UnityEngine;

public class VehicleCustomController : MonoBehaviour {
	public float _f_missionFailedDelayTime;

	
	GameObject _player;
	public float _f_CarAndPlayerDistance;
	GameObject _go_GetinCar;

	public Transform _go_CoM;
	public Transform _go_fpsView;

	Rigidbody _rb;

	UIController _ui;

	LevelManager _levelManager;

	void Start () {

		_ui = FindObjectOfType<UIController> ();

		_levelManager = FindObjectOfType<LevelManager> ();

		// A "Player"-tagged object must exist at Start, or every poll fails.
		_player = GameObject.FindGameObjectWithTag ("Player");

		_rb = GetComponent<Rigidbody> ();

		_go_GetinCar = _ui._go_CarIn;

		// The button starts hidden; nothing in this class hides it again after it is shown.
		_go_GetinCar.SetActive (false);


		InvokeRepeating ("CalculateDiatanceFromPlayer", 1f, 1f);

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other)
	{
		
	}

	public void ResetKinemetics()
	{
		_rb.isKinematic = false;

	}

	public void MissionFailed()
	{
		Debug.Log ("vehicle se mission fail called");

		_ui.MissionFail ();
	}

	public void CarGetInButtonInvoke()
	{

		// Call CancelInvokeRepeatingGetinButton first; otherwise this adds a second one-second
		// poll alongside the one from Start.
		InvokeRepeating ("CalculateDiatanceFromPlayer", 1f, 1f);
		Debug.Log ("CarGetInButtonInvoke chal gaya hai");
	}

	void CalculateDiatanceFromPlayer()
	{
		float dis = Vector3.Distance (this.gameObject.transform.position, _player.transform.position);

		// With a threshold of 5, a distance of 4 shows the button, while 6 leaves it as it was.
		if (dis <= _f_CarAndPlayerDistance) {

			_go_GetinCar.SetActive (true);
		
				}
		else {
				
			}

	}

	public void CancelInvokeRepeatingGetinButton()
	{
		CancelInvoke ("CalculateDiatanceFromPlayer");
	}
	
}
