/*
 * Player-side helper that briefly enables a hit volume, passes health changes to the Invector
 * motor, and plays a stealth move that hides the UI's stealth button 2 s later. References are
 * looked up in Start, so these calls rely on Start having run.
 */
using UnityEngine;
public class CustomMeleePlayer : MonoBehaviour
{
    public GameObject _virtualHitbox;

    Animator _animator;
    Rigidbody _rb;
    public float _f_DestroyTimeVirtualHiitbox;

    UIController _uiController;

    Invector.vThirdPersonMotor _vThirdPersonMotor;

    void Start()
    {
        _vThirdPersonMotor = GetComponent<Invector.vThirdPersonMotor>();
        if (_virtualHitbox != null)
        {
            _virtualHitbox.SetActive(false);
        }
        _animator = GetComponent<Animator>();
        _rb = GetComponent<Rigidbody>();

        _uiController = FindObjectOfType<UIController>();
    }

    void Update()
    {
    }

    public void asdf(string str)
    {
        if (str == "Stealth")
        {
        }
    }


    public void ActivateVirtualHitbox()
    {
        if (_virtualHitbox != null)
        {
            _virtualHitbox.SetActive(true);
        }
        // A zero duration becomes 0.5 s and stays stored. Each call schedules its own
        // deactivation, so an earlier timer can hide the hitbox that a later call has just shown.
        if (_f_DestroyTimeVirtualHiitbox == 0)
        {
            _f_DestroyTimeVirtualHiitbox = 0.5f;
        }
        Invoke("DeActivateVirtualHitbox", _f_DestroyTimeVirtualHiitbox);
    }

    public void DeActivateVirtualHitbox()
    {
        if (_virtualHitbox != null)
        {
            _virtualHitbox.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
    }
    public void IncreaseCustomHealth(float _f_healthAmount)
    {
        Debug.Log("increase custom health fun running from custom melee player");
        // Positive amounts go to the motor's increase or decrease method; this class does no
        // clamping.
        _vThirdPersonMotor.IncreaseHealthPelnetix(_f_healthAmount);
    }
    public void DecreaseCustomHealth(float _f_healthAmount)
    {
        Debug.Log("Decrease custom health fun running from custom melee player");
        _vThirdPersonMotor.DecreaseHealthPelnetix(_f_healthAmount);
    }

    public void StealthTri()
    {
        // The hitbox is enabled alongside the StealthTri animation trigger.
        ActivateVirtualHitbox();
        _animator.SetTrigger("StealthTri");
        Invoke("ButtonClose", 2f);
    }

    void ButtonClose()
    {
        // Uses the UIController found in Start; if none was in the scene, this throws.
        _uiController._go_CustomStealth.SetActive(false);
    }

    void MissionCompleteFromPlayer()
    {
        // Completion is reported through the same UIController reference.
        _uiController.MissionComplete();
    }
}
