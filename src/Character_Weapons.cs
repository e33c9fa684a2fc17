/*
 * Cycles the character through the weapons in WeaponsInHand, with index -1 meaning unarmed.
 * WeaponsHandlers is indexed in parallel, so it needs at least as many entries. Each change hides
 * every weapon pair and shows the current one. It then points meleeManager at that weapon's
 * vMeleeWeapon and sends SetCombatID to this GameObject. Stealth and shackle attacks swap in a
 * special object, fire the MeleeAttack trigger, and restore the earlier weapon after 5 s.
 */
using UnityEngine;
using System.Collections;

public class Character_Weapons : MonoBehaviour
{	
	public GameObject[] WeaponsHandlers;
	public GameObject[] WeaponsInHand;
	private GameObject CurrentWeapon;
	
	/// <summary>
	/// -1 is unarmed; any other value indexes both weapon arrays.
	/// </summary>
	private int CurrentIndex = -1;
	
	[Header("Refrence")]
	public vMeleeManager meleeManager;
	
	public GameObject Stealth_Handler;
	public GameObject Stealth_Obj;
	public GameObject Shackle_Handler;
	public GameObject Shackle_Obj;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Example with two weapons: repeated calls give -1, 0, 1, -1. After the last slot the loop
	/// resets to -1 without breaking, but no later i matches -1. An empty WeaponsInHand throws on
	/// the first call.
	/// </summary>
	public void ChangeWeapon()
	{
		if(CurrentIndex == -1)
		{
			CurrentIndex = CurrentIndex + 1;
			CurrentWeapon = WeaponsInHand[CurrentIndex];
		}
		else
		{
			for(int i = 0; i < WeaponsInHand.Length; i++)
			{
				if(CurrentIndex == i)
				{
					if(CurrentIndex + 1 == WeaponsInHand.Length)
					{
						CurrentIndex = -1;
						CurrentWeapon = null;
					}
					else
					{
						CurrentIndex = (i + 1);
						CurrentWeapon = WeaponsInHand[i+ 1];
						break;
					}
				}
			}
		}
		
		for(int j = 0; j < WeaponsInHand.Length; j++)
		{
			WeaponsHandlers[j].SetActive(false);
			WeaponsInHand[j].SetActive(false);
		}
		
		if(CurrentIndex != -1)
		{
			WeaponsHandlers[CurrentIndex].SetActive(true);
			WeaponsInHand[CurrentIndex].SetActive(true);
		}
		
		// The melee weapon is cleared before UpdateHandler and then reassigned in
		// SetWeaponCharacterstics, so SetCombatID is sent twice per change.
		NoWeapon ();
		
		meleeManager.UpdateHandler();
		
		SetWeaponCharacterstics ();
	}
	public void SetWeaponCharacterstics()
	{
		if (CurrentIndex != -1)
		{
			// GetComponentInChildren without includeInactive skips inactive objects, so the weapon
			// must be activated before this lookup.
			meleeManager.currentMeleeWeaponRA = WeaponsInHand [CurrentIndex].GetComponentInChildren<vMeleeWeapon>();			
			SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);	
		}
		else 
		{
			NoWeapon ();
		}
	}

	public void NoWeapon()
	{
		meleeManager.currentMeleeWeaponRA = null;
		SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);	
	}
	
	/// <summary>
	/// Hides the normal weapons without changing CurrentIndex, so Recover_Previous_Weapon can bring
	/// the same slot back.
	/// </summary>
	public void Stealth_Attack()
	{
		for(int j = 0; j < WeaponsInHand.Length; j++)
		{
			WeaponsHandlers[j].SetActive(false);
			WeaponsInHand[j].SetActive(false);
		}
		
		NoWeapon ();
		
		Stealth_Handler.SetActive (true);
		Stealth_Obj.SetActive (true);
		
		meleeManager.UpdateHandler();
		// The stealth object is activated above, so its vMeleeWeapon can be found here.
		meleeManager.currentMeleeWeaponRA = Stealth_Obj.GetComponentInChildren<vMeleeWeapon>();			
		SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);	
		
		GetComponent<Animator>().SetTrigger("MeleeAttack");
		
		// Started by name, which lets StopCoroutine by name end it below.
		StartCoroutine ("Recover_Previous_Weapon");
	}
	
	public void Shackle_Attack()
	{
		for(int j = 0; j < WeaponsInHand.Length; j++)
		{
			WeaponsHandlers[j].SetActive(false);
			WeaponsInHand[j].SetActive(false);
		}
		
		NoWeapon ();
		
		Shackle_Handler.SetActive (true);
		Shackle_Obj.SetActive (true);
		
		meleeManager.UpdateHandler();
		meleeManager.currentMeleeWeaponRA = Shackle_Obj.GetComponentInChildren<vMeleeWeapon>();			
		SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);	
		
		GetComponent<Animator>().SetTrigger("MeleeAttack");
		
		StartCoroutine ("Recover_Previous_Weapon");
	}

	IEnumerator Recover_Previous_Weapon()
	{
		// After 5 s, both special objects are hidden whichever attack started this wait.
		yield return new WaitForSeconds (5);
		
		Stealth_Handler.SetActive (false);
		Stealth_Obj.SetActive (false);
		Shackle_Handler.SetActive (false);
		Shackle_Obj.SetActive (false);
		
		if (CurrentIndex != -1)
		{
			WeaponsHandlers[CurrentIndex].SetActive(true);
			WeaponsInHand[CurrentIndex].SetActive(true);
			meleeManager.currentMeleeWeaponRA = WeaponsInHand [CurrentIndex].GetComponentInChildren<vMeleeWeapon>();			
			SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);	
		}
		else 
		{
			NoWeapon ();
		}
		
		StopCoroutine ("Recover_Previous_Weapon");
	}

	public void Punch_Only()
	{
		
		// Unlike ChangeWeapon, this sends SetCombatID before UpdateHandler.
		CurrentIndex = -1;
		CurrentWeapon = null;
		
		for(int j = 0; j < WeaponsInHand.Length; j++)
		{
			WeaponsHandlers[j].SetActive(false);
			WeaponsInHand[j].SetActive(false);
		}
		
		meleeManager.currentMeleeWeaponRA = null;
		SendMessage("SetCombatID", meleeManager.GetCombatID(), SendMessageOptions.DontRequireReceiver);
		meleeManager.UpdateHandler();
	}
	
	
	/// <summary>
	/// Always equips slot 0, so WeaponsInHand must not be empty; with CurrentIndex set to 0, the
	/// check below always passes.
	/// </summary>
	public void Gun_Only()
	{
		CurrentIndex = 0;
		CurrentWeapon = WeaponsInHand[0];
		
		for(int j = 0; j < WeaponsInHand.Length; j++)
		{
			WeaponsHandlers[j].SetActive(false);
			WeaponsInHand[j].SetActive(false);
		}
		
		if(CurrentIndex != -1)
		{
			WeaponsHandlers[CurrentIndex].SetActive(true);
			WeaponsInHand[CurrentIndex].SetActive(true);
		}
		
		NoWeapon ();
		
		meleeManager.UpdateHandler();
		
		SetWeaponCharacterstics ();
		
	}
	
}
