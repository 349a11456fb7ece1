using System.IO;
using UnityEngine;

[AddComponentMenu("BrateVo/Pattern Manager")]
public class PatternManager : MonoBehaviour {

	public struct PatternData{
		public int ItemIndex;
		public int RepeatCount;
	}
	
	/// <summary>
	/// Writing goes straight to this path on disk, while reading uses Resources.Load with the name
	/// SCCache/ArrayData, which refers to the same file.
	/// </summary>
	const string Path_ArraySize = "Assets/Resources/SCCache/ArraySize.txt";
	const string Path_ArrayValue = "Assets/Resources/SCCache/ArrayData.txt";
	
	public PatternData[,] PatternArray;
	
	public int Pat_Row = 1;			// Number of vertical repeat
	public int Pat_Col = 1;			// Number of horizontal repeat
	
	public string [] PfName_Array;
	
	// Use this for initialization
	public void PopulateData () {
		PfName_Array = GetPrefabNamesInFolder();
		WriteArrayDataToFile(true);
	}
	public void ReadArrayDataFromFile(){
		TextAsset ArrayData = Resources.Load("SCCache/ArrayData", typeof(TextAsset)) as TextAsset;
		if(ArrayData){
			char [] LineSeparator = new char[] { '\r', '\n' };
			char [] CellSeparator = new char [] {'/'};
			char [] DataSeparator = new char [] {'^'};

			string [] Each_LineItems;
			string [] Pat_LineItems;
			string [] Each_DataItems;
			
			Each_LineItems = ArrayData.text.Split(LineSeparator, System.StringSplitOptions.RemoveEmptyEntries);
			
			// The cell count of the first line sets Pat_Row and the number of lines sets Pat_Col,
			// so every later line needs at least that many cells or indexing throws; for example,
			// two lines of three cells give a 3 by 2 grid.
			Pat_LineItems = Each_LineItems[0].Split(CellSeparator, System.StringSplitOptions.RemoveEmptyEntries);
			
			Pat_Row = Pat_LineItems.Length;
			Pat_Col = Each_LineItems.Length;
			
			PatternArray = new PatternData[Pat_Row, Pat_Col];
			
			for (int i = 0; i < Pat_Col; i++) {
				Pat_LineItems = Each_LineItems[i].Split(CellSeparator, System.StringSplitOptions.RemoveEmptyEntries);
				for (int e = 0; e < Pat_Row; e++) {
					Each_DataItems = Pat_LineItems[e].Split(DataSeparator, System.StringSplitOptions.RemoveEmptyEntries);
					PatternArray[e,i].ItemIndex = int.Parse(Each_DataItems[0]);
					PatternArray[e,i].RepeatCount = int.Parse(Each_DataItems[1]);
				}
			}
		}
	}
	public void WriteArrayDataToFile(bool WriteDummy){
		
		if(File.Exists(Path_ArrayValue)){
			File.Delete(Path_ArrayValue);
		}
		
		string CurrentData = string.Empty;
		
		using(StreamWriter outStreams = new StreamWriter(Path_ArrayValue)){
			for (int i = 0; i < Pat_Col; i++) {
				for (int e = 0; e < Pat_Row; e++) {
					if(WriteDummy){
						CurrentData += "0^1/";
					}else{
						CurrentData += PatternArray[e,i].ItemIndex +"^"+PatternArray[e,i].RepeatCount+"/";
					}
				}
				outStreams.WriteLine(CurrentData);
				CurrentData=string.Empty;
			}
		}
		
		// After placeholders are written, a fresh array of that size is ready for editing; written
		// data stays in memory.
		if(WriteDummy)
			PatternArray = new PatternData[Pat_Row, Pat_Col];
	}
	
	/// <summary>
	/// Gets every prefab name in the track prefabs folder.
	/// </summary>
	/// <returns>The prefab names in folder.</returns>
	private string[] GetPrefabNamesInFolder(){
		Object[] Prefabs = Resources.LoadAll("InGame/Prefabs/Pf_Tracks");
		
		string[] Prefabs_Names = new string[Prefabs.Length];
		
		for (int i = 0; i < Prefabs.Length; i++) {
			GameObject CureentObj = (GameObject)Prefabs[i];
			Prefabs_Names[i] = CureentObj.name;
		}
		
		return(Prefabs_Names);	
	}
	public bool IsArrayDataExists(){
		return(File.Exists(Path_ArrayValue));
	}
}
