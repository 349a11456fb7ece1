using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools the items that ObjectNodes place: one prefab per ObjectNode.Type, named after the type.
/// Free instances are the inactive ones that their node no longer holds; a node hides its item again
/// when the runner has passed, and a pickup hides it before the node lets it go.
/// </summary>
public class ObjectManager : MonoBehaviour 
{
	public static ObjectManager Instance;
	
	public List<GameObject> ItemPrefabs;
	
	private List<GameObject> ItemPool = new List<GameObject>();
	private Dictionary<GameObject, ObjectNode> ItemHolders = new Dictionary<GameObject, ObjectNode>();
	
	void Awake()
	{
		Instance = this;
	}
	
	/// <summary>
	/// Returns a free instance of the node's item, placed at the node and activated, or null when
	/// no prefab carries the type's name.
	/// </summary>
	public GameObject GetFreePrefab(ObjectNode Node)
	{
		string ItemName = Node.ObjType.ToString();
		
		GameObject Item = null;
		for (int i = 0; i < ItemPool.Count; i++)
		{
			if(ItemPool[i].activeSelf == false && ItemPool[i].name == ItemName && IsReleased(ItemPool[i]))
			{
				Item = ItemPool[i];
				break;
			}
		}
		
		if(Item == null)
		{
			GameObject Prefab = GetItemPrefab(ItemName);
			if(Prefab == null)
				return null;
			
			// Kept at the scene root, so clearing obstacles in front hides the item itself.
			Item = Instantiate(Prefab) as GameObject;
			Item.name = ItemName;
			ItemPool.Add(Item);
		}
		
		ItemHolders[Item] = Node;
		Item.transform.position = Node.transform.position;
		Item.transform.rotation = Node.transform.rotation;
		Item.SetActive(true);
		
		// Coins or stars picked up during the last use were hidden one by one, so every part of
		// the item is shown again.
		Transform[] childList = Item.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < childList.Length; i++)
		{
			childList[i].gameObject.SetActive(true);
		}
		
		return Item;
	}
	
	bool IsReleased(GameObject Item)
	{
		ObjectNode Holder = ItemHolders[Item];
		return Holder == null || !Holder.gameObject.activeInHierarchy || Holder.GetPrefabObject() != Item;
	}
	
	GameObject GetItemPrefab(string ItemName)
	{
		for (int i = 0; i < ItemPrefabs.Count; i++)
		{
			if(ItemPrefabs[i].name == ItemName)
			{
				return ItemPrefabs[i];
			}
		}
		return null;
	}
	
	public void Reset_SO()
	{
		for (int i = 0; i < ItemPool.Count; i++)
		{
			ItemPool[i].SetActive(false);
		}
	}
}
