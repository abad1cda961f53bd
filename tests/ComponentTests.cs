/*
 * Tests the level's Waypoint, slow, SurfaceScript and LevelController on objects made directly,
 * outside any scene. The constructor registers an empty build, which drops the previous test's
 * objects, coroutines and started scripts, and resets prefs and the time scale, since both are
 * static and persist between tests.
 */
using UnityEngine;
using Xunit;

// The engine's time, prefs and loaded scene are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The level's components on objects made here, in an empty build.
/// </summary>
public class ComponentTests {

	public ComponentTests () {
		PlayerLoop.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
	}

	static Waypoint Patrol (bool doPatrol) {
		var body = new GameObject ("Truck");
		body.AddComponent<Rigidbody> ();
		var patrol = body.AddComponent<Waypoint> ();
		patrol.doPatrol = doPatrol;
		patrol.Speed = 10f;
		// The truck starts at the origin, so the first point is 10 units ahead on z and the second
		// 10 units further along x.
		patrol.waypooints = new [] { new GameObject ("Point1").transform, new GameObject ("Point2").transform };
		patrol.waypooints [0].position = new Vector3 (0f, 0f, 10f);
		patrol.waypooints [1].position = new Vector3 (10f, 0f, 10f);
		return patrol;
	}

	[Fact]
	public void WaypointMovesTowardEachPointFacingItAndPatrolsBack () {
		var patrol = Patrol (true);
		// 25 frames of 0.02 s at speed 10 cover 5 units, half way to the first point while facing
		// straight down z.
		PlayerLoop.Run (0.5f);
		Assert.Equal (5f, patrol.transform.position.z, 0.01f);
		Assert.Equal (0f, patrol.transform.rotation.eulerAngles.y, 0.01f);
		// By 1.5 s the first point is passed and the truck heads along x, a heading near 90
		// degrees.
		PlayerLoop.Run (1f);
		Assert.Equal (1, patrol.curwayPoint);
		Assert.InRange (patrol.transform.rotation.eulerAngles.y, 80f, 90f);
		// At 2 s the last point is reached; with patrol on, the index wraps to 0 and the velocity
		// turns back toward negative x.
		PlayerLoop.Run (0.5f);
		Assert.Equal (0, patrol.curwayPoint);
		Assert.True (patrol.GetComponent<Rigidbody> ().velocity.x < 0f);
	}

	[Fact]
	public void WaypointStopsAtTheLastPointWithoutPatrol () {
		var patrol = Patrol (false);
		PlayerLoop.Run (2f);
		var stop = patrol.transform.position;
		PlayerLoop.Run (1f);
		Assert.Equal (stop, patrol.transform.position);
		// Without patrol the index ends one past the last point and the body no longer moves.
		Assert.Equal (2, patrol.curwayPoint);
	}

	[Fact]
	public void SlowZoneStepsTimeDownForThePlayerOnlyAndBackAfterTwoScaledSeconds () {
		var zone = new GameObject ("SlowZone");
		zone.AddComponent<slow> ();
		PlayerLoop.Trigger (zone, new GameObject ("Rock").AddComponent<Collider> ());
		PlayerLoop.Run (0.1f);
		Assert.Equal (1f, Time.timeScale);
		PlayerLoop.Trigger (zone, new GameObject ("Car") { tag = "Player" }.AddComponent<Collider> ());
		PlayerLoop.Run (0.1f);
		Assert.Equal (0.3f, Time.timeScale);
		// 6.6 real seconds at 0.3 make about 1.98 scaled seconds, just short of two; the next 0.3
		// s carry it past.
		PlayerLoop.Run (6.5f);
		Assert.Equal (0.3f, Time.timeScale);
		PlayerLoop.Run (0.3f);
		Assert.Equal (1f, Time.timeScale);
	}

	static MeshRenderer Surface (SurfaceObject.materialTypes type, float opacity) {
		var road = new GameObject ("Road").AddComponent<SurfaceObject> ();
		road.materialType = type;
		road.surfaceOpacity = opacity;
		var marker = new GameObject ("Marker").AddComponent<MarkerScript> ();
		marker.objectScript = road;
		var surface = new GameObject ("Surface");
		surface.transform.parent = marker.transform;
		surface.AddComponent<SurfaceScript> ();
		return surface.GetComponent<MeshRenderer> ();
	}

	[Fact]
	public void EachSurfaceGetsItsOwnCopyOfItsTypesMaterialWithTheRoadsOpacity () {
		var first = Surface (SurfaceObject.materialTypes.standard, 0.5f);
		var second = Surface (SurfaceObject.materialTypes.standard, 0.8f);
		var clear = Surface (SurfaceObject.materialTypes.transparent, 0.3f);
		PlayerLoop.Frame ();
		Assert.Equal ("surfaceMaterial(Clone)", first.sharedMaterial.name);
		Assert.Equal (0.5f, first.sharedMaterial.color.a);
		Assert.Equal (0.8f, second.sharedMaterial.color.a);
		Assert.Equal ("surfaceAlphaMaterial(Clone)", clear.sharedMaterial.name);
		Assert.Equal (0.3f, clear.sharedMaterial.color.a);
		// Resources shares one Material per path, so alpha 1 here shows each surface changed its
		// own clone, not the asset; both materials must exist as files in the Resources folder, or
		// Load gives null.
		Assert.Equal (1f, ((Material) Resources.Load ("surfaceMaterial", typeof (Material))).color.a);
	}

	[Fact]
	public void LevelLockHidesOnceItsLevelIsUnlocked () {
		var levels = new GameObject ("Menu").AddComponent<LevelController> ();
		for (var n = 2; n <= 10; n++)
			typeof (LevelController).GetField ("lock" + n).SetValue (levels, new GameObject ("lock" + n));
		// Only the value 1 unlocks: lock3 hides, while lock4 with 2 and lock2 with no key stay
		// shown.
		PlayerPrefs.SetInt ("g3", 1);
		PlayerPrefs.SetInt ("g4", 2);
		PlayerLoop.Frame ();
		Assert.False (levels.lock3.activeSelf);
		Assert.True (levels.lock2.activeSelf);
		Assert.True (levels.lock4.activeSelf);
	}
}
