/*
 * Moves a vehicle forward along its own facing at speed while turning it smoothly toward the
 * current waypoint, and spins any assigned wheels at a rate tied to speed. Entering any trigger
 * advances the waypoint, wrapping to the first. A 1.5 s lockout stops one crossing from skipping
 * several points. A trigger whose name contains stop halts the car, and nothing shown lets it move
 * again.
 */
using UnityEngine;

public class CarAI : MonoBehaviour {
	public Transform _Car;
	public Transform[] waypoint;
	public GameObject Wheel_Front_Left, Wheel_Front_Right, Wheel_Back_Left, Wheel_Back_Right;
	private float _f_rotationSpeed = 1.1f,_f_movingspeed = 1f, _f_WheelRotateSpeed;
    public float speed = 1.0F;

	private int currentIndex;
	private bool changeDirection;
	Quaternion lookPos;
	private float startTime;
	private float journeyLength;
	
	Rigidbody _rb;
	/// <summary>
	/// _b_StopThisCar freezes all motion once set; _b_ChangeWaynotAllow blocks waypoint changes
	/// until AllowChangeDirection clears it.
	/// </summary>
	private bool _b_StopThisCar, _b_ChangeWaynotAllow;
	
	Vector3 lastPosition;

	void Start()
	{
		_b_StopThisCar = false;
		_rb = GetComponent<Rigidbody> ();
		startTime = Time.time;
		lastPosition = this.gameObject.transform.position;
		// waypoint must hold at least one entry, or this index throws.
		journeyLength = Vector3.Distance (_Car.position, waypoint [currentIndex].position);
	}

	void Update()
	{
        // Only an object named exactly Truck overwrites speed, with the distance moved since the
        // previous frame over that frame's time (not while time stands still).
        if (this.gameObject.name == "Truck" && Time.deltaTime > 0)
        {

            Debug.Log("speed : " + _rb.velocity.magnitude);
            // Example: 0.5 units moved in a 0.02 s frame gives a speed of 25, which also drives
            // the wheel spin.
            speed = (this.gameObject.transform.position - lastPosition).magnitude / Time.deltaTime;
            lastPosition = this.gameObject.transform.position;
            
            Debug.Log("speed lerp : " + speed);
        }

		CarMotion ();
	}

	void CarMotion()
	{
		if (!_b_StopThisCar) 
		{
            // Translate uses local z, so the car goes where it faces, and the Slerp below bends
            // that heading toward the waypoint. At 60 fps, each frame closes about 1.8% of the
            // remaining angle.
            transform.Translate (0, 0, speed * Time.deltaTime);
            lookPos = Quaternion.LookRotation (waypoint [currentIndex].position - transform.position);
            transform.localRotation = Quaternion.Slerp (transform.localRotation, lookPos, Time.deltaTime * _f_rotationSpeed);
            MovingWheel ();
		}
	}

	void MovingWheel()
	{
        // Example: a speed of 1 spins each wheel 100 degrees per second about its local x axis.
        _f_WheelRotateSpeed = speed * 100;

		if (Wheel_Front_Left != null) 
		{
            
			Wheel_Front_Left.transform.Rotate( Time.deltaTime  * _f_WheelRotateSpeed, 0, 0);	
		}
		if (Wheel_Front_Right != null) 
		{
            
			Wheel_Front_Right.transform.Rotate(Time.deltaTime * _f_WheelRotateSpeed, 0, 0);
		}
		if (Wheel_Back_Left != null) 
		{
            
			Wheel_Back_Left.transform.Rotate(Time.deltaTime * _f_WheelRotateSpeed, 0, 0);	
		}
		if (Wheel_Back_Right != null)
		{
            
            Wheel_Back_Right.transform.Rotate(Time.deltaTime * _f_WheelRotateSpeed, 0, 0);	
		}
	}

	void SettingNextWayPoint()
	{
		currentIndex++;
		
		// Wraps the route: with 3 waypoints, the index goes 2, then 0.
		if (currentIndex >= waypoint.Length) 
		{
			currentIndex = 0;
		}
        changeDirection = true;
	}

	///// STOP THIS CAR
	void CheckToStopThecar (Collider _other)
	{
		if (_other.gameObject.name.Contains ("stop")) 
		{
            _b_StopThisCar = true;
		}
	}

    void OnTriggerEnter(Collider other)
    {
        // Colliders whose names contain Truck never stop the car. Every trigger, stop triggers
        // included, still advances the waypoint when the lockout is clear.
        if (!other.gameObject.name.Contains("Truck"))
        {
            CheckToStopThecar(other);
        }
        if (!_b_ChangeWaynotAllow)
        {
            SettingNextWayPoint();
            _b_ChangeWaynotAllow = true;
            // The lockout is cleared by name after 1.5 s.
            Invoke("AllowChangeDirection", 1.5f);
        }
    }
	void AllowChangeDirection()
	{
		_b_ChangeWaynotAllow = false;
	}
}
