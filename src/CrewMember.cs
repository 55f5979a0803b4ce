using UnityEngine;

public class CrewMember : MonoBehaviour
{
	//MANAGE THE MOVEMENT UNTIL THESE GAMEOBJECT ARRIVE AT THE FINAL POSTION

	public Vector3 finalPosition;

	private float startTime; //time instance was created

	// Use this for initialization
	void Start()
	{
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update()
	{   

		//momento actual - tiempo en el que inicio este objeto, dividido por el intervalo entre movimientos
		float fracTimeMovement = ((Time.time - startTime) / GlobalGame.interval) * 16f;
		//usado para generar la animacion entre las posiciones ravers left y raves outside
		transform.localPosition = Vector3.MoveTowards(transform.position, finalPosition, fracTimeMovement);

	}
}
