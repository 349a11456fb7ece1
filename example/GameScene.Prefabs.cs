/*
 * Builds the prefab templates under the given holder: three track pieces registered by path, two
 * obstacle groups whose ObjectNodes mark where items go, and the items those nodes call for. Nodes
 * and items meet only by name: each item is named after its ObjectNode.Type, and ObjectManager
 * matches a node's type string against prefab names. The groups go back as a list for
 * ObstacleManager and the items as a list for ObjectManager. Tracks are reached only through their
 * registered path.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prefabs built in code: the track pieces registered with Resources for PoolManager, the
/// obstacle groups for ObstacleManager and the items for ObjectManager. Lanes are at x -1.8,
/// 0.1 and 2.1 (PlayerProp's defaults); footpaths at -3.7 and 3.9.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// Local x offsets used for node positions. The tagged parents sit at their group's origin, so
	/// these are lane positions within a group.
	/// </summary>
	const float Left = -1.8f, Centre = 0.1f, Right = 2.1f;

	/// <summary>
	/// Pf_Track_0..2 under "InGame/Prefabs/Pf_Tracks", the item indices ArrayData.txt uses.
	/// </summary>
	static void BuildTracks(Transform prefabs)
	{
		// Each piece is 36 long, and its parts sit at z 18, the middle of that length.
		for (int i = 0; i < 3; i++)
		{
			GameObject track = Make("Pf_Track_" + i, prefabs);
			Add<Ctrl_Track>(track).TrackLength = 36.0f;
			string[] parts = { "Street", "Footpath_L", "Footpath_R" };
			for (int p = 0; p < parts.Length; p++)
			{
				GameObject part = Make(parts[p], track.transform);
				// Part 0 is the street at x 0, part 1 the left footpath at -3.8, and part 2 the
				// right footpath at 4.0.
				part.transform.localPosition = new Vector3((p == 1 ? -3.8f : p == 2 ? 4.0f : 0), 0, 18.0f);
				Add<MeshFilter>(part);
				Add<MeshRenderer>(part);
			}
			// A row of buildings beside the street; Ctrl_RandomObject keeps one of the variants.
			GameObject buildings = Make("Buildings", track.transform);
			buildings.transform.localPosition = new Vector3(-8.0f, 0, 18.0f);
			Add<Ctrl_RandomObject>(buildings);
			for (int b = 0; b < 3; b++)
				Add<MeshRenderer>(Make("Building_" + b, buildings.transform));
			// The key is the folder plus the track's own name, for example
			// InGame/Prefabs/Pf_Tracks/Pf_Track_1.
			Resources.Register("InGame/Prefabs/Pf_Tracks/" + track.name, track);
		}
	}

	/// <summary>
	/// Two obstacle groups, 72 long, tagged "ObstaclePrefab", with Coin_Parent, Barricade_Parent
	/// and Loco_Parent children holding ObjectNodes; the second has a vehicle driven by a
	/// DynamicLocomotive_Controller.
	/// </summary>
	static List<ObstaclePrefab_Controller> BuildObstacleGroups(Transform prefabs)
	{
		List<ObstaclePrefab_Controller> groups = new List<ObstaclePrefab_Controller>();

		// Group appends its controller to groups and returns its parents in tag order: coins,
		// barricades, vehicles.
		Transform[] a = Group("Pf_Obstacles_A", prefabs, groups);
		// With z 4 and count 6, coins land at z 4, 6, 8, 10, 12 and 14. Every node in both groups
		// stays within the group length of 72.
		CoinRow(a[0], Centre, 4, 6);
		Node(a[0], ObjectNode.Type.Star, Left, 20);
		CoinRow(a[0], Right, 42, 5);
		Node(a[0], ObjectNode.Type.Power_Set, Left, 56);
		Node(a[1], ObjectNode.Type.Barricade_Small, Centre, 30);
		Node(a[1], ObjectNode.Type.Barricade_Large, Left, 38);
		Node(a[1], ObjectNode.Type.Steel_Bar_Short, Right, 62);

		Transform[] b = Group("Pf_Obstacles_B", prefabs, groups);
		CoinRow(b[0], Left, 6, 6);
		Node(b[0], ObjectNode.Type.Coin, Centre, 50);
		Node(b[0], ObjectNode.Type.Star, Centre, 58);
		Node(b[1], ObjectNode.Type.Stunt_Bar, Centre, 14);
		Node(b[1], ObjectNode.Type.Barricade_Small, Left, 40);
		Node(b[1], ObjectNode.Type.Barricade_Large, Centre, 66);

		// The vehicle goes under the vehicles parent at z 36, half the group length. Its node's
		// Loco_Bus type is what ObjectManager matches to the Loco_Bus item.
		GameObject loco = Make("DynamicLoco", b[2]);
		loco.transform.localPosition = new Vector3(Right, 0, 36.0f);
		DynamicLocomotive_Controller driver = Add<DynamicLocomotive_Controller>(loco);
		driver.m_MoveDirection = DynamicLocomotive_Controller.MoveDir.Backward;
		driver.PrefabNode = Node(loco.transform, ObjectNode.Type.Loco_Bus, 0, 0);
		GameObject trigger = Make("TriggerPrefab", loco.transform);
		Box(trigger, new Vector3(0, 1.0f, 0), new Vector3(8.0f, 2.0f, 2.0f));
		Add<TriggerMove>(trigger);
		return groups;
	}

	/// <summary>
	/// A group with its three tagged parents: [0] coins, [1] barricades, [2] vehicles.
	/// </summary>
	static Transform[] Group(string name, Transform prefabs, List<ObstaclePrefab_Controller> groups)
	{
		GameObject group = Make(name, prefabs);
		group.tag = "ObstaclePrefab";
		ObstaclePrefab_Controller controller = Add<ObstaclePrefab_Controller>(group);
		controller.Obstacle_Length = 72.0f;
		groups.Add(controller);

		string[] tags = { "Coin_Parent", "Barricade_Parent", "Loco_Parent" };
		Transform[] parents = new Transform[tags.Length];
		for (int i = 0; i < tags.Length; i++)
		{
			// The child name drops _Parent and adds s, so Coin_Parent becomes Coins. The tag keeps
			// the full string, and the array index follows the tags order that callers rely on.
			parents[i] = Make(tags[i].Replace("_Parent", "s"), group.transform).transform;
			parents[i].tag = tags[i];
		}
		return parents;
	}

	static ObjectNode Node(Transform parent, ObjectNode.Type type, float x, float z)
	{
		// ObjType, not this name, is what ObjectManager turns into the item name it looks up.
		GameObject node = Make("Node_" + type, parent);
		node.transform.localPosition = new Vector3(x, 0, z);
		ObjectNode objectNode = Add<ObjectNode>(node);
		objectNode.ObjType = type;
		return objectNode;
	}

	static void CoinRow(Transform parent, float x, float z, int count)
	{
		// A count of zero or less places nothing; otherwise coins run 2 apart along z from the
		// given z.
		for (int i = 0; i < count; i++)
			Node(parent, ObjectNode.Type.Coin, x, z + i * 2.0f);
	}

	/// <summary>
	/// Items named after ObjectNode.Type, each with a trigger BoxCollider: pick-ups by tag,
	/// barricades with Obstacle_Controller of each OBC_Type, a bar to slide on, a vehicle.
	/// </summary>
	static List<GameObject> BuildItems(Transform prefabs)
	{
		List<GameObject> items = new List<GameObject>();
		// The three pickups differ only in tag. Each is named by its type's string so a node of
		// that type finds it.
		Pickup(items, prefabs, ObjectNode.Type.Coin, "Coin");
		Pickup(items, prefabs, ObjectNode.Type.Star, "Star");
		Pickup(items, prefabs, ObjectNode.Type.Power_Set, "PowerUp_Pick");

		Obstacle(items, prefabs, ObjectNode.Type.Barricade_Large, Obstacle_Controller.ObstacleType.Normal,
			"Destroyable", new Vector3(0, 1.0f, 0), new Vector3(1.6f, 2.0f, 0.5f));
		GameObject small = Obstacle(items, prefabs, ObjectNode.Type.Barricade_Small, Obstacle_Controller.ObstacleType.Jumpable,
			"Destroyable", new Vector3(0, 0.5f, 0), new Vector3(1.6f, 1.0f, 0.5f));
		// Obstacle returns the small barricade so a child can be added. The barricade's box spans
		// height 0 to 1, while this detector spans 2.3 to 3.7.
		GameObject jumpOver = Make("JumpOverDetector", small.transform);
		Box(jumpOver, new Vector3(0, 3.0f, 0), new Vector3(1.6f, 1.4f, 0.5f));
		Add<JumpOverDetector_Controller>(jumpOver);
		Obstacle(items, prefabs, ObjectNode.Type.Steel_Bar_Short, Obstacle_Controller.ObstacleType.Duckable,
			"OBC_Duckable", new Vector3(0, 1.75f, 0), new Vector3(1.6f, 0.5f, 0.5f));
		Obstacle(items, prefabs, ObjectNode.Type.Loco_Bus, Obstacle_Controller.ObstacleType.Normal,
			"Destroyable", new Vector3(0, 1.5f, 0), new Vector3(2.0f, 3.0f, 10.0f));

		GameObject bar = Make(ObjectNode.Type.Stunt_Bar.ToString(), prefabs);
		GameObject entry = Make("SliderEntry", bar.transform);
		Box(entry, new Vector3(0, 1.0f, 0), new Vector3(1.0f, 2.0f, 0.5f));
		Add<SliderEntry>(entry);
		GameObject exit = Make("SliderExit", bar.transform);
		// Centred at z 6 with depth 12, the exit trigger covers z 0 to 12 of the bar.
		Box(exit, new Vector3(0, 1.0f, 6.0f), new Vector3(1.0f, 2.0f, 12.0f));
		Add<SliderExit>(exit);
		items.Add(bar);
		return items;
	}

	static void Pickup(List<GameObject> items, Transform prefabs, ObjectNode.Type type, string tag)
	{
		GameObject item = Make(type.ToString(), prefabs);
		item.tag = tag;
		// A unit trigger cube centred 1 up, spanning heights 0.5 to 1.5.
		Box(item, new Vector3(0, 1.0f, 0), new Vector3(1.0f, 1.0f, 1.0f));
		items.Add(item);
	}

	static GameObject Obstacle(List<GameObject> items, Transform prefabs, ObjectNode.Type type,
		Obstacle_Controller.ObstacleType kind, string tag, Vector3 center, Vector3 size)
	{
		GameObject item = Make(type.ToString(), prefabs);
		item.tag = tag;
		// The returned kind is the only difference between the barricade, bar and vehicle
		// obstacles apart from tag and box.
		Add<Obstacle_Controller>(item).OBC_Type = kind;
		Box(item, center, size);
		items.Add(item);
		return item;
	}
}
