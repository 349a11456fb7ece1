/*
 * Holds prefab and count settings for pooled coins, vehicles and barricade types. Defines the
 * PoolType values that ObjectType carries to mark which pool an object belongs to. Start creates
 * the coin list and checks for a coin prefab before its setup loop.
 */
using UnityEngine;
using System.Collections.Generic;


public class Pool_Manager : MonoBehaviour 
{
	List<GameObject> Coin_Collection;
	public GameObject Coin_Prefab;
	/// <summary>
	/// These are inspector defaults, and the scene may override the counts.
	/// </summary>
	public int Coin_Max = 10;
	List<GameObject> Bus_Collection;
	public GameObject Bus_Prefab;
	public int Bus_Max = 10;
	List<GameObject> Truck_Collection;
	public GameObject Truck_Prefab;
	public int Truck_Max = 10;
	List<GameObject> SmallTruck_Collection;
	public GameObject SmallTruck_Prefab;
	public int SmallTruck_Max = 6;
	List<GameObject> TruckLadder_Collection;
	public GameObject TruckLadder_Prefab;
	public int TruckLadder_Max = 5;
	List<GameObject> Barricade_Jump_Collection;
	public GameObject Barricade_Jump_Prefab;
	public int Jump_Max = 5;
	List<GameObject> Barricade_Duck_Collection;
	public GameObject Barricade_Duck_Prefab;
	public int Duck_Max = 5;
	List<GameObject> Barricade_WaterPump_Collection;
	public GameObject Barricade_WaterPump_Prefab;
	public int WaterPump_Max = 5;
	List<GameObject> Barricade_Light_Collection;
	public GameObject Barricade_Light_Prefab;
	public int Light_Max = 5;
	List<GameObject> Barricade_Signal_Collection;
	public GameObject Barricade_Signal_Prefab;
	public int Signal_Max = 5;

	/// <summary>
	/// ObjectType.Pool_Type stores one of these values on pooled objects.
	/// </summary>
	public enum PoolType
	{
		 COIN,
	BUS,
			TRUCK,
	SMALLTRUCK,
	TRUCKLADDER,
	BARRICADE_JUMP,
	BARRICADE_DUCK,
	BARRICADE_LIGHT,
	BARRICADE_SIGNAL
	}


	// Use this for initialization
	void Start () 
	{
		Coin_Collection = new List<GameObject>();
		// Unity's object-to-bool conversion treats an unassigned or destroyed prefab as false,
		// which skips the loop.
		if(Coin_Prefab)
		{
			for(int i = 0; i<Coin_Max;i++)
			{
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
