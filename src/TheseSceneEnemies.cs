using UnityEngine;

public class TheseSceneEnemies : MonoBehaviour {

	public GameObject[] _go_TheseSceneEnemies;
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Calls Trick on every listed enemy; each entry must carry a v_AIAnimator.
	/// </summary>
	public void ActivateTheseSceneEnemies()
	{
		for(int j=0;j<_go_TheseSceneEnemies.Length;j++)
			{
				if(_go_TheseSceneEnemies[j]!=null)
				{
					_go_TheseSceneEnemies[j].GetComponent<Invector.v_AIAnimator>().Trick();
					
				}
			}

	}
	// Update is called once per frame
	void Update () {
	
	}
}
