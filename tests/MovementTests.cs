/*
 * Moves objects by their scripts through simulated frames and touches, and checks the resulting
 * numbers. It covers zeppelin push and roll from touch buttons, steering wheels dragged by touch,
 * a plane following waypoints, a patrol walker and a turning platform. Each test starts from
 * Scene.fresh and passes explicit frame lengths to Host.Frame, so every expected value follows
 * from deltaTime.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MovementTests {
	static void touch(TouchPhase phase, float x, float y) {
		Input.touches = new[] { new Touch { fingerId = 3, position = new Vector2(x, y), phase = phase } };
	}

	[Fact]
	public void zeppelin_buttons_push_and_roll_only_while_held_and_damp_otherwise() {
		Scene.fresh();
		Scene.add<Camera>("UICamera", 0, 0, -10);
		string[] names = { "left_btn", "right_btn", "forward_btn", "u_btn" };
		// Buttons sit at x = 100, 200, 300 and 400 on y = 100, so each touch below casts from
		// UICamera into exactly one of them.
		for (int i = 0; i < names.Length; i++) Scene.button(names[i], 100 * (i + 1), 100);
		Zep_control zep = Scene.add<Zep_control>("Zep");
		Rigidbody body = zep.gameObject.AddComponent<Rigidbody>();
		zep.thrust = 6;
		Input.touches = new[] {
			new Touch { fingerId = 0, position = new Vector2(200, 100) },
			new Touch { fingerId = 1, position = new Vector2(100, 100) },
			new Touch { fingerId = 2, position = new Vector2(300, 100) } };
		Host.Frame(0.5f);
		// The stub's AddForce adds force times deltaTime, so -3 over 0.5 s means a net force of -6
		// on y, matching thrust 6, and -0.25 means a net torque of -0.5 about z.
		Assert.Equal(-0.25f, body.angularVelocity.z, 4);
		Assert.Equal(-3f, body.velocity.y, 4);

		Input.touches = new Touch[0];
		Host.Frame(0.5f);
		// With no touches, the spin goes from -0.25 to -0.23 and the y speed from -3 to -2.985, a
		// factor of 0.995.
		Assert.Equal(-0.23f, body.angularVelocity.z, 4);
		Assert.Equal(-2.985f, body.velocity.y, 4);

		touch(TouchPhase.Stationary, 400, 100);
		Host.Frame(0.5f);
		Assert.Equal(-2.985f, body.velocity.y, 4);
		// u_btn alone adds 6 times 0.5 on z, and y stays at -2.985, so this frame applies no
		// damping.
		Assert.Equal(3f, body.velocity.z, 4);
	}

	[Fact]
	public void wheel_held_from_inside_its_rect_turns_clamped_and_returns_to_0_when_released() {
		Scene.fresh();
		GUI.matrix = Matrix4x4.identity;
		WheelRotation left = Scene.add<WheelRotation>("left_wheel"), right = Scene.add<WheelRotation>("right_wheel");
		left.maximumAngle = right.maximumAngle = 60;
		right.hand_side = true;
		touch(TouchPhase.Began, 148, 300);
		Host.Frame();
		touch(TouchPhase.Moved, 188, 218);
		Host.Frame();
		// The drag from (148, 300) to (188, 218) is expected to turn only the left wheel, by 45
		// degrees.
		Assert.Equal(45, left.GetAngle(), 3);
		Assert.Equal(0, right.GetAngle());
		right.gameObject.SetActive(false);
		touch(TouchPhase.Moved, 248, 178);
		Host.Frame();
		Assert.Equal(60, left.GetAngle());
		touch(TouchPhase.Ended, 248, 178);
		Host.Frame();
		Assert.Equal(1, left.num_to_send);
		Assert.Equal(0.6f, WheelRotation.SendVariable, 4);

		Input.touches = new Touch[0];
		Host.Frame(0.1f);
		// After release the angle falls 200 degrees a second: 60 less 20 in 0.1 s is 40, and a 1 s
		// frame stops at 0 rather than going below.
		Assert.Equal(40, left.GetAngle(), 3);
		Host.Frame(1);
		Assert.Equal(0, left.GetAngle());
		Assert.Equal(Matrix4x4.identity, GUI.matrix);
	}

	[Fact]
	public void plane_flies_its_waypoints_in_turn_and_completes_the_flight_after_the_last() {
		Scene.fresh();
		Save_score saves = Scene.saves();
		GameObject waypoints = new GameObject("waypoints");
		// The plane turns back toward a waypoint it has passed, so the last one lies far ahead to be
		// met head-on after that loop.
		float[] ahead = { 25, 50, 250 };
		for (int n = 1; n <= 3; n++) Scene.point("w" + n, 0, 0, ahead[n - 1]).parent = waypoints.transform;
		GameObject wheel = new GameObject("Wheely"), controls = new GameObject("controls");
		Planeplayer plane = Scene.add<Planeplayer>("plane");
		plane.saves = saves;
		plane.waypoints = waypoints;
		plane.Speed = 10;
		saves.level_comp = saves.hit_now = true;
		Host.Frame(0.05f);
		Assert.Equal(3, plane.num_child);
		Assert.Equal("w1", plane.target.name);
		Assert.False(wheel.activeSelf || controls.activeSelf || saves.hit_now);
		Assert.Equal(0.5f, plane.transform.position.z, 4);

		saves.jump_next = true;
		Host.Frame(0.05f);
		Assert.Equal("w2", plane.target.name);
		saves.level_comp = false;
		saves.hit_now = true;
		// The 1000-frame bound ends the loop if the flight never completes, which leaves the
		// asserts to fail.
		for (int i = 0; i < 1000 && !plane.flight_comp; i++) Host.Frame(0.05f);
		Assert.True(saves.level_failed);
		Assert.True(plane.flight_comp && saves.level_comp);
		Assert.Equal(4, plane.current_point);
	}

	[Fact]
	public void patrol_walks_its_four_points_in_turn_and_back_to_the_first_facing_its_target() {
		Scene.fresh();
		Players_Script walker = Scene.add<Players_Script>("walker");
		walker.w1 = Scene.point("w1", 10, 0, 0);
		walker.w2 = Scene.point("w2", 10, 0, 10);
		walker.w3 = Scene.point("w3", 0, 0, 10);
		walker.w4 = Scene.point("w4", 0, 0, 0);
		Host.Frame(0.1f);
		Assert.Equal(0.5f, walker.transform.position.x, 4);
		Assert.Equal(1, walker.transform.forward.x, 4);
		List<string> reached = new List<string>();
		for (int i = 0; i < 200; i++) {
			Host.Frame(0.1f);
			foreach (Transform w in new[] { walker.w1, walker.w2, walker.w3, walker.w4 }) {
				// A point is recorded when it is within 1 unit and differs from the last one
				// recorded. After the second frame the walker is exactly 1.0 from w4 at the
				// origin, which the strict < 1 leaves out.
				if (Vector3.Distance(walker.transform.position, w.position) < 1 && (reached.Count == 0 || reached[reached.Count - 1] != w.name)) reached.Add(w.name);
			}
		}
		Assert.Equal(new[] { "w1", "w2", "w3", "w4", "w1" }, reached.GetRange(0, 5));
	}

	[Fact]
	public void platform_turns_about_its_up_axis_at_15_degrees_a_second() {
		Scene.fresh();
		Rotate_platform platform = Scene.add<Rotate_platform>("platform");
		Host.Frame(2);
		// Two seconds at 15 degrees a second is 30 degrees, so forward becomes (sin 30, 0, cos 30)
		// = (0.5, 0, 0.866).
		Assert.Equal(0.5f, platform.transform.forward.x, 4);
		Assert.Equal(0.866f, platform.transform.forward.z, 3);
		Assert.Equal(1, platform.transform.up.y, 4);
	}
}
