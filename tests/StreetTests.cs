/*
 * Xunit facts that watch the street built around a running runner: track pieces laid from a
 * pattern file and recycled, obstacle groups laid end to end and sometimes mirrored, the items
 * their nodes fetch and release, a vehicle that waits and then drives at the runner, and
 * ObjectManager's reuse of items. Most facts run on the right footpath through RunOnFootpath, so
 * no obstacle ends the run while positions are sampled once a second.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The street of track pieces, obstacle groups, their items and vehicles.</summary>
public class StreetTests : SceneTest
{
	static float RunnerZ { get { return Player_Controller.Instance.transform.position.z; } }

	[Fact]
	public void TrackIsLaidFromThePatternAheadAndRecycledBehind()
	{
		RunOnFootpath();
		SortedDictionary<float, string> laid = new SortedDictionary<float, string>();
		for (int second = 0; second < 20; second++)
		{
			Engine.Run(1);
			Ctrl_Track[] pieces = Object.FindObjectsOfType(typeof(Ctrl_Track)).Cast<Ctrl_Track>().OrderBy(p => p.transform.position.z).ToArray();
			// There are always five pieces, 36 apart. The last one ends more than 90 ahead, the
			// first is at most about 51 behind, and each has one child under Buildings.
			Assert.Equal(5, pieces.Length);
			Assert.True(pieces[0].transform.position.z >= RunnerZ - 51, "a piece 50 behind is recycled");
			Assert.True(pieces[4].GetTrackEndPosition().z > RunnerZ + 90, "the track reaches ahead");
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(i * 36.0f, pieces[i].transform.position.z - pieces[0].transform.position.z, 1);
				// Keying by z collects every distinct piece position seen over 20 seconds, so each
				// recycled piece adds a new entry.
				laid[pieces[i].transform.position.z] = pieces[i].name;
				Assert.Equal(1, pieces[i].transform.Find("Buildings").childCount);	// Ctrl_RandomObject
			}
		}
		Assert.True(laid.Count > 12);
		// Laid from the origin on, in the order of one line of ArrayData (cells ItemIndex^Repeat/).
		List<string> sequence = laid.Values.ToList();
		Assert.Contains(File.ReadAllLines("Assets/Resources/SCCache/ArrayData.txt"), line =>
		{
			List<string> row = new List<string>();
			foreach (string cell in line.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
				row.AddRange(Enumerable.Repeat("Pf_Track_" + cell.Split('^')[0], int.Parse(cell.Split('^')[1])));
			// first turns the earliest z into a pattern index at 36 per piece, and the modulo
			// wraps the row: a piece at z 72 is compared from cell 2 on. The fact passes if any
			// line matches.
			int first = (int)(laid.Keys.First() / 36.0f);
			return sequence.Select((name, i) => name == row[(first + i) % row.Count]).All(same => same);
		});
		AssertNoErrors();
	}

	[Fact]
	public void GroupsAreLaidAheadMirroredOnAnEvenRollAndTheirNodesFetchAndReleaseItems()
	{
		RunOnFootpath();
		// The first group starts 60 ahead of the spawn point (z -28.5), the next ones end to end.
		Assert.Equal(-28.5f + 60, Object.FindObjectsOfType(typeof(ObstaclePrefab_Controller)).Cast<ObstaclePrefab_Controller>().Min(g => g.transform.position.z), 0);
		HashSet<ObstaclePrefab_Controller> seen = new HashSet<ObstaclePrefab_Controller>();
		HashSet<float> signs = new HashSet<float>();
		for (int second = 0; second < 40; second++)
		{
			Engine.Run(1);
			ObstaclePrefab_Controller[] groups = Object.FindObjectsOfType(typeof(ObstaclePrefab_Controller)).Cast<ObstaclePrefab_Controller>()
				.OrderBy(g => g.transform.position.z).ToArray();
			// The last group must end at least 150 ahead, the first no more than 81 behind, and
			// each group must start where the one before ends.
			Assert.True(groups[groups.Length - 1].GetObstacleEndPosition().z >= RunnerZ + 150);
			Assert.True(groups[0].GetObstacleEndPosition().z >= RunnerZ - 81, "a group 80 behind is destroyed");
			for (int i = 1; i < groups.Length; i++)
				Assert.Equal(groups[i - 1].GetObstacleEndPosition(), groups[i].transform.position);
			foreach (ObstaclePrefab_Controller group in groups)
			{
				// A group's mirror sign is taken only the first time it is seen.
				if (seen.Add(group))
					signs.Add(MirrorSign(group));
				foreach (ObjectNode node in group.GetComponentsInChildren<ObjectNode>())
				{
					float ahead = node.transform.position.z - RunnerZ;
					GameObject item = node.GetPrefabObject();
					// Nodes 0 to 140 ahead must hold an active item, and every held item except a
					// Loco_Bus vehicle sits on its node.
					if (ahead > 0 && ahead < 140)
						Assert.True(item != null && item.activeSelf, node.name + " fetches its item within 150");
					if (item != null && node.ObjType != ObjectNode.Type.Loco_Bus)
						Assert.Equal(node.transform.position, item.transform.position);
				}
			}
			// Items are released once passed: never long after their node's 20 behind.
			Assert.DoesNotContain(Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>(), c => c.transform.parent == null
				&& c.gameObject.tag != "Player" && c.transform.position.z < RunnerZ - 20 - 2 * 22 - 5);
		}
		Assert.True(seen.Count > 10);
		// Both signs must occur among more than ten groups, so both layouts get laid.
		Assert.Equal(new HashSet<float> { 1, -1 }, signs);
		Assert.True(Player_Controller.Instance.PlayerAlive());
		AssertNoErrors();
	}

	[Fact]
	public void VehicleIsPushedAheadAndDrivesTowardTheRunner()
	{
		RunOnFootpath();
		DynamicLocomotive_Controller loco = null;
		// Up to 900 frames are stepped until some vehicle controller has fetched a vehicle but has
		// not started driving.
		for (int i = 0; i < 900 && loco == null; i++)
		{
			Engine.Step();
			loco = Object.FindObjectsOfType(typeof(DynamicLocomotive_Controller)).Cast<DynamicLocomotive_Controller>()
				.FirstOrDefault(d => d.PrefabNode.GetPrefabObject() != null && !d.LocomotiveActivated);
		}
		Engine.Step();	// the controller takes the vehicle over on its next frame
		Transform bus = loco.PrefabNode.GetPrefabObject().transform;
		Assert.Equal(loco.transform.position.z + 70, bus.position.z, 1);	// pushed ahead at speed 22
		Assert.Equal(loco.transform.position.x, bus.position.x, 1);
		// Disabled and enabled again for reuse, its node fetches a vehicle that is pushed ahead anew.
		loco.gameObject.SetActive(false);
		loco.gameObject.SetActive(true);
		loco.PrefabNode.gameObject.SetActive(true);
		Engine.Step();
		bus = loco.PrefabNode.GetPrefabObject().transform;
		Assert.Equal(loco.transform.position.z + 70, bus.position.z, 1);
		float z = bus.position.z;
		Engine.Run(1);
		Assert.Equal(z, bus.position.z, 1);									// still parked
		while (!loco.LocomotiveActivated)
			Engine.Step();
		// Driving starts once the controller is less than 80 ahead of the runner.
		Assert.True(loco.transform.position.z - RunnerZ < 80);
		z = bus.position.z;
		Engine.Run(1);
		Assert.InRange(z - bus.position.z, 10, 14);								// 10, rising 0.1 a frame
		AssertNoErrors();
	}

	[Fact]
	public void GetFreePrefabReusesAnItemItsNodeLetGoOrMakesOneAndHasNoneForATypeWithoutPrefab()
	{
		StartRun();
		GameObject node = new GameObject("Node");
		node.transform.position = new Vector3(2.1f, 0, 40);
		ObjectNode objectNode = node.AddComponent<ObjectNode>();
		objectNode.ObjType = ObjectNode.Type.Power_Set;
		ObjectManager items = ObjectManager.Instance;

		// While the first item is active, a second call makes another one. Once the first is
		// inactive it is reused and moved to the node's new position.
		GameObject first = items.GetFreePrefab(objectNode);
		Assert.Equal("Power_Set", first.name);
		Assert.Equal("PowerUp_Pick", first.tag);
		Assert.True(first.activeSelf);
		Assert.Equal(node.transform.position, first.transform.position);
		GameObject second = items.GetFreePrefab(objectNode);
		Assert.NotSame(first, second);
		first.SetActive(false);
		node.transform.position = new Vector3(-1.8f, 0, 90);
		Assert.Same(first, items.GetFreePrefab(objectNode));
		Assert.Equal(node.transform.position, first.transform.position);
		Assert.True(first.activeSelf);

		// A picked-up item is hidden while its node still holds it: it is not handed on until let go.
		ObjectNode holder = Object.FindObjectsOfType(typeof(ObjectNode)).Cast<ObjectNode>().First(n => n.GetPrefabObject() != null);
		GameObject held = holder.GetPrefabObject();
		held.SetActive(false);
		objectNode.ObjType = holder.ObjType;
		Assert.NotSame(held, items.GetFreePrefab(objectNode));
		// DestroyNode on the holder frees its hidden item for reuse.
		holder.DestroyNode();
		Assert.Same(held, items.GetFreePrefab(objectNode));

		// Bench has no prefab, so the call returns null.
		objectNode.ObjType = ObjectNode.Type.Bench;
		Assert.Null(items.GetFreePrefab(objectNode));
		AssertNoErrors();
	}

	/// <summary>Starts a run and steers to the right footpath, where no obstacle stands.</summary>
	void RunOnFootpath()
	{
		StartRun();
		// Two D presses, a second apart, move the runner two lanes right, to x of about 3.9.
		Press(KeyCode.D);
		Engine.Run(1);
		Press(KeyCode.D);
		Engine.Run(1);
		Assert.Equal(3.9f, Player_Controller.Instance.transform.position.x, 1);
	}

	/// <summary>+1 when a laid group keeps its prefab's layout, -1 when every node's x is mirrored.</summary>
	static float MirrorSign(ObstaclePrefab_Controller group)
	{
		// The clone is matched to its prefab by the "(Clone)" suffix, and nodes, inactive ones
		// included, are paired by order. Every x ratio must be the same, and rounding to three
		// places absorbs float error.
		ObstaclePrefab_Controller prefab = ObstacleManager.Instance.ObstaclePrefabs
			.First(p => group.name == p.name + "(Clone)");
		ObjectNode[] nodes = group.GetComponentsInChildren<ObjectNode>(true);
		ObjectNode[] originals = prefab.GetComponentsInChildren<ObjectNode>(true);
		float[] signs = nodes.Select((n, i) => n.transform.position.x / originals[i].transform.position.x).Distinct().ToArray();
		Assert.Single(signs);
		return (float)System.Math.Round(signs[0], 3);
	}
}
