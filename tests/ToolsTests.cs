using System;
using System.IO;
using UnityEngine;
using TalsaTo;
using Xunit;

/// <summary>The pattern data tool, on the working folder's copy of ArrayData.txt.</summary>
public class PatternToolTests : SceneTest
{
	const string File_ArrayData = "Assets/Resources/SCCache/ArrayData.txt";

	[Fact]
	public void PopulateWritesPlaceholdersAndAnEditedArrayRoundTrips()
	{
		Assert.StartsWith(Path.GetTempPath(), Directory.GetCurrentDirectory());
		string shipped = File.ReadAllText(File_ArrayData);
		try
		{
			PatternManager pattern = new GameObject("PatternManager").AddComponent<PatternManager>();
			pattern.Pat_Row = 3;
			pattern.Pat_Col = 2;
			pattern.PopulateData();
			Assert.Equal(new[] { "Pf_Track_0", "Pf_Track_1", "Pf_Track_2" }, pattern.PfName_Array);
			Assert.Equal(new[] { "0^1/0^1/0^1/", "0^1/0^1/0^1/" }, File.ReadAllLines(File_ArrayData));

			for (int i = 0; i < 2; i++)
				for (int e = 0; e < 3; e++)
				{
					pattern.PatternArray[e, i].ItemIndex = i + e;
					pattern.PatternArray[e, i].RepeatCount = 1 + i * 3 + e;
				}
			pattern.WriteArrayDataToFile(false);
			Assert.Equal(new[] { "0^1/1^2/2^3/", "1^4/2^5/3^6/" }, File.ReadAllLines(File_ArrayData));
			Assert.Equal(6, pattern.PatternArray[2, 1].RepeatCount);

			Engine.Reset();	// drops the Resources cache, which still holds the file as first read
			pattern.Pat_Row = pattern.Pat_Col = 1;
			pattern.ReadArrayDataFromFile();
			Assert.Equal(3, pattern.Pat_Row);
			Assert.Equal(2, pattern.Pat_Col);
			Assert.Equal(3, pattern.PatternArray[2, 1].ItemIndex);
			Assert.Equal(5, pattern.PatternArray[1, 1].RepeatCount);
			Assert.True(pattern.IsArrayDataExists());

			File.Delete(File_ArrayData);
			Assert.False(pattern.IsArrayDataExists());
		}
		finally
		{
			File.WriteAllText(File_ArrayData, shipped);
		}
	}
}

/// <summary>A fresh empty scene per test, the game's log captured, for components a scene places alone.</summary>
public abstract class ComponentTest : SceneTest
{
	protected ComponentTest() : base(false)
	{
	}

	protected static T Make<T>(string name, Vector3 position) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		return go.AddComponent<T>();
	}
}

/// <summary>Counts the SC colliders' entry message.</summary>
public class SCTriggerCount : MonoBehaviour
{
	public int Entered;
	void OnSCTriggerEnter() { Entered++; }
}

/// <summary>The rectangle and sphere trigger shapes and their gizmo outlines.</summary>
public class TriggerShapeTests : ComponentTest
{
	/// <summary>Walks the target out, in, in, out, in around the area at (10,0,20); counts entries.</summary>
	int RectEntries(SC_PlaneOrientation plane, float yaw, Vector3 inside, Vector3 outside)
	{
		Engine.Reset();
		Vector3 centre = new Vector3(10, 0, 20);
		Transform target = null;
		SCTriggerCount count = null;
		Engine.LoadScene(() =>
		{
			SC_RectCollider rect = Make<SC_RectCollider>("Area", centre);
			rect.transform.eulerAngles = new Vector3(0, yaw, 0);
			rect.Rec_Size = new Vector2(4, 2);
			rect.ColliderOrientPlane = plane;
			count = rect.gameObject.AddComponent<SCTriggerCount>();
			target = rect.TargetTransform = new GameObject("Target").transform;
		});
		foreach (Vector3 p in new[] { outside, inside, inside, outside, inside })
		{
			target.position = centre + p;
			Engine.Step();
		}
		return count.Entered;
	}

	[Fact]
	public void RectangleFiresOncePerEntryOnEachPlane()
	{
		// Flat area (default): height is ignored and the area turns with the object.
		Assert.Equal(2, RectEntries(SC_PlaneOrientation.XZ_Norm_Up, 0, new Vector3(1.9f, 5, 0.9f), new Vector3(0, 0, 1.1f)));
		Assert.Equal(2, RectEntries(SC_PlaneOrientation.XZ_Norm_Up, 90, new Vector3(0.9f, 0, 1.9f), new Vector3(1.1f, 0, 0)));
		// YZ: length along z, width along y, x ignored; it stays axis-aligned when turned.
		Assert.Equal(2, RectEntries(SC_PlaneOrientation.YZ_Norm_Right, 90, new Vector3(7, 0.9f, 1.9f), new Vector3(0, 1.1f, 0)));
		// XY: length along x, width along y, z ignored; the corner itself counts as inside.
		Assert.Equal(2, RectEntries(SC_PlaneOrientation.XY_Norm_Fwd, 0, new Vector3(2, -1, 9), new Vector3(2.1f, 0, 0)));
		AssertNoErrors();
	}

	[Fact]
	public void SphereCountsItsSurfaceAsInsideAroundItsObject()
	{
		SC_SphereCollider sphere = null;
		SC_RectCollider rect = null;
		SCTriggerCount count = null;
		Engine.LoadScene(() =>
		{
			sphere = Make<SC_SphereCollider>("Sphere", new Vector3(5, 0, 0));
			sphere.Collider_Size = 2;
			sphere.ColliderColor = SC_ColorList.Red;
			count = sphere.gameObject.AddComponent<SCTriggerCount>();
			sphere.TargetTransform = new GameObject("Target").transform;
			rect = Make<SC_RectCollider>("Area", new Vector3(10, 0, 20));
			rect.Rec_Size = new Vector2(4, 2);
			rect.ColliderOrientPlane = SC_PlaneOrientation.YZ_Norm_Right;
			rect.ColliderColor = SC_ColorList.Magenta;
		});
		// The sphere's position is taken from its object each frame; no gizmo is drawn in a build.
		foreach (Vector3 p in new[] { new Vector3(5, 0, 2.01f), new Vector3(5, 0, 2), new Vector3(5, 2, 0),
			new Vector3(5, 0, -3), new Vector3(3, 0, 0) })
		{
			sphere.TargetTransform.position = p;
			Engine.Step();
		}
		Assert.Equal(2, count.Entered);
		Assert.Contains("Target not available for GameObject 'Area'", Log.ToString());
		sphere.gameObject.SendMessage("OnDrawGizmos", SendMessageOptions.RequireReceiver);
		Assert.Equal(Color.red, Gizmos.color);

		rect.gameObject.SendMessage("OnDrawGizmos", SendMessageOptions.RequireReceiver);
		Assert.Equal(Color.magenta, Gizmos.color);
		Assert.Equal(new[] { 18f, 22f, -1f, 1f }, new[] { rect.RecLength_Min, rect.RecLength_Max, rect.RecWidth_Min, rect.RecWidth_Max });
		AssertNoErrors();
	}
}
