/*
 * Drives a robot's Animator through four states (die, idle, fly and run), each held by a bool
 * parameter. Every state method sets its own bool true and the other three false, so only one flag
 * is on after any call. Start puts the robot in idle once the Animator is fetched.
 */
using UnityEngine;

public class FlyingRobot : MonoBehaviour {
    private Animator _animator;

	// Use this for initialization
	void Start () {
        // FlyingRobot_Idle needs this Animator, so it must be fetched before the call below; the
        // public state methods likewise rely on Start having run.
        _animator = GetComponent<Animator>();
        FlyingRobot_Idle();
	}

    // die
    public void FlyingRobot_Die()
    {
        _animator.SetBool("FlyingRobot_fly", false);
        _animator.SetBool("FlyingRobot_idle", false);
        _animator.SetBool("FlyingRobot_run", false);
        _animator.SetBool("FlyingRobot_die", true);
        Debug.Log("Robot Dying");
    }
    //idle
    public void FlyingRobot_Idle()
    {
        _animator.SetBool("FlyingRobot_fly", false);
        _animator.SetBool("FlyingRobot_die", false);
        _animator.SetBool("FlyingRobot_run", false);
        _animator.SetBool("FlyingRobot_idle", true);
        Debug.Log("Robot is idle");
    }
    //fly
    public void FlyingRobot_Fly()
    {
        _animator.SetBool("FlyingRobot_idle", false);
        _animator.SetBool("FlyingRobot_die", false);
        _animator.SetBool("FlyingRobot_run", false);
        _animator.SetBool("FlyingRobot_fly", true);
        Debug.Log("Robot Flying");
    }
    //run
    public void FlyingRobot_Run()
    {
        _animator.SetBool("FlyingRobot_idle", false);
        _animator.SetBool("FlyingRobot_die", false);
        _animator.SetBool("FlyingRobot_fly", false);
        _animator.SetBool("FlyingRobot_run", true);
        Debug.Log("Robot Run");
    }
    // Update is called once per frame
    void Update () {
	
	}
}
