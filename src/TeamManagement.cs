/*
 * Serializable record of one player, holding the shirt number and name as strings and four stats
 * that the screens divide by 100 to display.
 */
using UnityEngine;
using System;

[Serializable]
public class TeamManagement  {
	
	public string PlayerName;
	public string ShirtNumber;
	public float Aggression;
	public float Dribling;
	public float Physical;
	public float BallControl;

	/// <summary>
	/// The shirt number comes before the name here, the reverse of the field order.
	/// </summary>
	public TeamManagement(string num, string name,float aggression, float dribling ,float physical , float ballControl )
	{
		
		PlayerName = name ;
		ShirtNumber = num;
		Aggression = aggression;

		Dribling = dribling ; 

		Physical = physical ;
		BallControl = ballControl ; 

		
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
   
}
