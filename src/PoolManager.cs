/*
 * Lays an endless track from pooled track prefabs, following a pattern read from the same
 * SCCache/ArrayData text that PatternManager writes. Start loads the pattern grid and the prefabs,
 * then Reset_SO picks a random pattern, makes inactive copies for it and places the first pieces.
 * Each piece goes at the end of the previous one, and each row of the pattern repeats as its count
 * says. While the player runs, Update tops the track up ahead and switches off pieces left far
 * behind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("BrateVo/Pool Manager")]
public class PoolManager : MonoBehaviour {
	public GameObject HomeTrack_Handle;
	
	private int SelectedPattern;
	
	public List<GameObject> PrefabCollection;
	
	private int Pattern_Count;			// Number fo patterns available
	private int Pattern_Size;			// Current Row Size of single pattern
	
	private PatternManager.PatternData[,] PatternArray;
	
	private GameObject [] GO_Prefabs;
	
	public static PoolManager Instance;
	
	private int MAX_PREFAB_QUEUE = 4;
	
	void Awake(){
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		PrefabCollection = new List<GameObject> ();
		PrefabsQueueList = new List<GameObject> ();
		
		GetPatternDataFromFile();
		
		GO_Prefabs = GetGOPrefabsFromFolder();
		
		Reset_SO();
	}
	void Update () {
		// While the runner runs, the track is topped up ahead and recycled behind.
		if(GameManager.Instance.IsPlayerRunning){
			StartCoroutine(PoolNextTrackPrefab());
		}
	}
	private void CreateInitialTrackSet(){
		StartCoroutine(PoolNextTrackPrefab());
	}
	public IEnumerator PoolNextTrackPrefab(){				// Pool Prefabs according to the queue list
		// Culling happens only when the queue holds more than MAX_PREFAB_QUEUE pieces, and it
		// stops at the first piece still in range, so the queue must stay in placement order with
		// the oldest piece first.
		if(PrefabsQueueList.Count > MAX_PREFAB_QUEUE){
			DestroyOldPrefabs();
		}
		// Tops the queue up to MAX_PREFAB_QUEUE + 1 pieces, so with 2 queued and a limit of 4,
		// three pieces are placed. An attempt that finds no free copy adds nothing and sets
		// LastPool to null, so the next piece starts at the origin.
		int i = PrefabsQueueList.Count;
		while (i <= MAX_PREFAB_QUEUE) {
			ActivateNextPrefabPool();
			i++;
		}
		yield return new WaitForSeconds(0.00005f);
	}
	
	private GameObject LastPool;
	private Vector3 Pos_NextPool;
	
	private List<GameObject> PrefabsQueueList;
	private float TRACK_DESTROY_OFFSET = 50;
	
	private void DestroyOldPrefabs(){
		if(!GameManager.Instance.IsPlayerRunning){
			return;
		}
		
		Vector3 PlayerPosition = Player_Controller.Instance.gameObject.transform.position;
		
		for (int i = 0; i < PrefabsQueueList.Count; i++) {
			// A piece is switched off once its z lies more than TRACK_DESTROY_OFFSET (50 units)
			// behind the player; it stays in PrefabCollection for reuse.
			if(PrefabsQueueList[i].transform.position.z < PlayerPosition.z - TRACK_DESTROY_OFFSET){
				PrefabsQueueList[i].SetActive(false);
				PrefabsQueueList.RemoveAt(i);
				i--;
			}else{
				break;
			}
		}
	}
	
	private void ActivateNextPrefabPool(){
		if(LastPool == null){
			Pos_NextPool = new Vector3(0,0,0);
		}else{
			// Activate next object according to Track ending position
			Pos_NextPool = LastPool.GetComponent<Ctrl_Track>().GetTrackEndPosition();
		}
		
		LastPool = LoadNextPoolObject(Pos_NextPool);
	}
	
	/// <summary>
	/// Rebuilds the pool for a new run: it destroys the old instances, chooses a pattern from 0 to
	/// Pattern_Count - 1 and restarts at row 0. Start must create the lists and load the pattern
	/// data before this runs.
	/// </summary>
	public void Reset_SO(){
		CPool_RepeatValue = 0;
		CPool_MaxRepeat = 0;
		Current_Row = 0;
		
		LastPool = null;
		
		PrefabsQueueList.Clear();
		
		for (int i = 0; i < PrefabCollection.Count; i++) {
			Destroy(PrefabCollection[i]);
		}
		SelectedPattern = Random.Range(0, Pattern_Count);
		PrefabCollection.Clear();
		AddPrefabsToCollection();
		CreateInitialTrackSet();
	}
	
	private void GetPatternDataFromFile(){
		TextAsset ArrayData = Resources.Load("SCCache/ArrayData", typeof(TextAsset)) as TextAsset;
		if(ArrayData){
			char [] LineSeparator = new char[] { '\r', '\n' };
			char [] CellSeparator = new char [] {'/'};
			char [] DataSeparator = new char [] {'^'};
			
			string [] Each_LineItems;
			string [] Pat_LineItems;
			string [] Each_DataItems;
			
			Each_LineItems = ArrayData.text.Split(LineSeparator, System.StringSplitOptions.RemoveEmptyEntries);
			
			Pat_LineItems = Each_LineItems[0].Split(CellSeparator, System.StringSplitOptions.RemoveEmptyEntries);
			
			Pattern_Size = Pat_LineItems.Length;
			Pattern_Count = Each_LineItems.Length;
			
			// The grid is indexed [row, pattern]: each text line is one pattern, and its cells are
			// the rows walked in order.
			PatternArray = new PatternManager.PatternData[Pattern_Size, Pattern_Count];
			
			for (int i = 0; i < Pattern_Count; i++) {
				Pat_LineItems = Each_LineItems[i].Split(CellSeparator, System.StringSplitOptions.RemoveEmptyEntries);
				for (int e = 0; e < Pattern_Size; e++) {
					Each_DataItems = Pat_LineItems[e].Split(DataSeparator, System.StringSplitOptions.RemoveEmptyEntries);
					PatternArray[e,i].ItemIndex = int.Parse(Each_DataItems[0]);
					PatternArray[e,i].RepeatCount = int.Parse(Each_DataItems[1]);
				}
			}
		}
	}
	
	/// <summary>
	/// Gets the GO prefabs from file folder.
	/// </summary>
	/// <returns>The GO prefabs from folder.</returns>
	private GameObject [] GetGOPrefabsFromFolder(){
		
		Object [] Prefabs = Resources.LoadAll ("InGame/Prefabs/Pf_Tracks");
		
		GameObject [] Prefabs_Objects = new GameObject[Prefabs.Length];
		
		for (int i = 0; i < Prefabs.Length; i++) {
			Prefabs_Objects[i] = (GameObject) Prefabs[i];
		}
		
		return(Prefabs_Objects);
	}
	
	private void AddPrefabsToCollection(){
		
		for (int i = 0; i < Pattern_Size; i++) {
			// Each row gets as many copies as its RepeatCount, so a prefab used in several rows
			// gets copies for each use; for example, rows 2^3 and 2^1 yield four copies of prefab
			// 2.
			for (int j = 0; j < PatternArray[i, SelectedPattern].RepeatCount; j++) {
				GameObject CurrentObj = Instantiate(GO_Prefabs[PatternArray[i, SelectedPattern].ItemIndex]) as GameObject;
				// Strips the clone suffix so the names match IndexToName, which ActivatePrefab
				// uses to find copies.
				CurrentObj.name = CurrentObj.name.Replace("(Clone)", string.Empty).Trim();
				CurrentObj.transform.parent = this.transform;
				CurrentObj.SetActive(false);
				PrefabCollection.Add(CurrentObj);
			}
		}
		CPool_MaxRepeat = PatternArray[0,SelectedPattern].RepeatCount;
	}
	
	private int CPool_RepeatValue;
	private int CPool_MaxRepeat;
	private int Current_Row;
	
	private GameObject LoadNextPoolObject(Vector3 LoadPosition){
		
		// Once the current row has been used RepeatCount times, moves to the next row, wrapping
		// with modulo; with repeats 2 and 1, rows come out 0, 0, 1, 0, 0, 1.
		if(CPool_RepeatValue >= CPool_MaxRepeat){
			Current_Row = (Current_Row+1)%Pattern_Size;
			CPool_MaxRepeat = PatternArray[Current_Row, SelectedPattern].RepeatCount;
			CPool_RepeatValue = 0;
		}
		CPool_RepeatValue++;
		
		int PrefabIndex = PatternArray[Current_Row, SelectedPattern].ItemIndex;
		GameObject LastActivatedPrefab;
		ActivatePrefab(PrefabIndex, LoadPosition, out LastActivatedPrefab);
		return (LastActivatedPrefab);
	}
	
	/// <summary>
	/// Activates the prefab from the prefab collection.
	/// </summary>
	/// <param name="PrefabIndex">Prefab index.</param>
	/// <param name="ActivatePos">Activate position.</param>
	/// <param name="LastActivatedPrefab">Last activated prefab.</param>
	private void ActivatePrefab(int PrefabIndex, Vector3 ActivatePos, out GameObject LastActivatedPrefab){
		LastActivatedPrefab = null;
		
		for (int i = 0; i < PrefabCollection.Count; i++) {
			// Takes the first inactive copy with the matching name and appends it to the queue,
			// which keeps placement order.
			if(PrefabCollection[i].activeSelf == false && PrefabCollection[i].name == IndexToName(PrefabIndex)){
				PrefabCollection[i].transform.position = ActivatePos;
				PrefabCollection[i].SetActive(true);
				LastActivatedPrefab = PrefabCollection[i];
				
				PrefabsQueueList.Add(LastActivatedPrefab);
				break;
			}
		}
	}
	
	private GameObject LastActivatedPrefab;
	
	private string IndexToName(int Index){
		return(GO_Prefabs[Index].name);
	}
}
