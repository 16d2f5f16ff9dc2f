using UnityEngine;

public class EnemyActions : MonoBehaviour {
	// Use this for initialization
	void Start () {
		BaseEnemy enemy = gameObject.GetComponent<BaseEnemy>();
		if(enemy != null)
		{
			// Subscribes only when a BaseEnemy is on the same object; FireLazors is not subscribed
			// here.
			enemy.MoveHorizontal += MoveHorizontalListener;
			enemy.MoveVertical += MoveVerticalListener;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate()
	{

	}

	void MoveVerticalListener(GameObject e, float strength)
	{

	}
	void MoveHorizontalListener(GameObject e, float strength)
	{
		 
	}

}
