/*
 * Covers the scene around the robot: camera orbit, animated arrows, the fence trigger,
 * item_rotate, the splash-to-title flow, FileIO's stream modes and Crypter. Most tests advance
 * time or send messages with Do and then read transforms. The FileIO test saves and loads through
 * one component and serves the SERVER case from a local HttpListener.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	[Fact]
	public void Camera_orbits_the_fixed_target_or_the_robot()
	{
		Do("scroll scroll_zoom 0", "scroll scroll_x 0.2", "scroll scroll_y 0.75");
		Assert.Equal(90f, Yaw("camera"));
		Assert.True((Position("camera") - new Vector3(-0.5f, 0, 1.5f)).magnitude < 1e-4);
		// Only the orbit center changes: the same offset now starts from the robot, so the
		// camera's z drops from 1.5 to 0.
		Do("send robot SetCameraOnRobot true");
		Assert.True((Position("camera") - new Vector3(-0.5f, 0, 0)).magnitude < 1e-4);
	}

	[Fact]
	public void Arrows_spin_and_slide_back_and_forth()
	{
		Do("wait 0.6");
		Assert.InRange(Yaw("arrow_point"), 80f, 120f);
		Assert.InRange(Position("arrow_left").x, -2.5f, -2.1f);
		Assert.InRange(Position("arrow_right").x, 2.1f, 2.5f);
		Do("wait 1.5");
		// Later the left arrow has slid back near x -2, so the slide reverses direction.
		Assert.InRange(Position("arrow_left").x, -2.05f, -2f);
	}

	[Fact]
	public void Fence_lifts_while_the_robot_is_inside_its_trigger()
	{
		Run(4, "TurnTo(SOUTH)", "MoveForward()", "MoveForward()", "MoveForward()", "TurnTo(NORTH)", "MoveForward()");
		Assert.Equal(0f, Find("fence").transform.eulerAngles.x);
		// The fence stays down until Continue lets the robot move into the trigger.
		Do("click btn_continue", "wait 2");
		Assert.Equal(270f, Find("fence").transform.eulerAngles.x);
	}

	[Fact]
	public void Item_rotates_stops_starts_and_destroys_itself_on_signal()
	{
		Do("wait 2.1");
		Assert.Equal(90f, Yaw("item_rotate"), 3);
		Do("send item_rotate StartOnSignal", "wait 1", "send item_rotate StopOnSignal");
		// The rotation is frozen here, and the later assertions check that it holds during the
		// wait.
		float stopped = Yaw("item_rotate");
		Do("wait 1.5");
		Assert.InRange(stopped, 120f, 150f);
		Assert.Equal(stopped, Yaw("item_rotate"));
		Do("send item_rotate StartOnSignal", "wait 2.1", "send item_rotate ReturnToStartPosition", "wait 2.1");
		Assert.Equal(0f, Yaw("item_rotate"), 3);
		// With DESTROY as the end event, finishing a rotation removes the object itself.
		Find("item_rotate").GetComponent<item_rotate>().atEndEvent = RotateEventMode.DESTROY;
		Do("send item_rotate ReturnToStartPosition", "send item_rotate StartOnSignal", "wait 2.1");
		Assert.Null(Find("item_rotate"));
	}

	[Fact]
	public void Splash_waits_three_seconds_and_title_starts_the_full_scene()
	{
		Application.LoadLevel("splash");
		Do("wait 1.9");
		Assert.NotNull(Find("splash"));
		Do("wait 1.3");
		// The splash is still up at 1.9 s and gone by 3.2 s, when the title level has loaded.
		Assert.Equal("title", Application.loadedLevelName);
		Do("click tap_to_play");
		Assert.Equal("full_scene", Application.loadedLevelName);
		Assert.NotNull(Find("robot"));
	}

	[Fact]
	public void FileIO_loads_from_data_persistent_data_and_a_server_and_saves_encrypted()
	{
		var file = new GameObject("file").AddComponent<FileIO>();
		file.streamMode = STREAMMODE.STREAMING_ASSETS;
		file.data = "shipped";
		file.Save("a.txt", false);
		file.data = "";
		file.Load("a.txt");
		// The load appends a trailing newline to the stored text.
		Assert.Equal("shipped\n", file.data);
		Assert.True(file.IsLoaded());

		file.streamMode = STREAMMODE.PERSISTENT_DATA;
		file.data = "secret";
		file.Save("b.txt", true);
		file.Load("b.txt");
		// An encrypted save stores ciphertext, so the loaded data must be trimmed and decrypted to
		// compare.
		Assert.Equal("secret", Crypter.Decrypt(file.data.Trim()));

		var server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:18517/");
		server.Start();
		// The listener answers exactly one request, echoing its path.
		Task.Run(() =>
		{
			var context = server.GetContext();
			var body = System.Text.Encoding.UTF8.GetBytes("served " + context.Request.Url.AbsolutePath);
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		});
		file.url = "http://127.0.0.1:18517";
		file.streamMode = STREAMMODE.SERVER;
		file.Load("c.txt");
		// One frame is enough for the load to complete before the server stops.
		Engine.Frame();
		server.Stop();
		Assert.Equal("served /c.txt", file.data);
		Assert.True(file.IsLoaded());
	}

	[Fact]
	public void Crypter_round_trips()
	{
		string secret = Crypter.Encrypt("function Program() end");
		Assert.NotEqual("function Program() end", secret);
		// Decrypt must invert Encrypt exactly, and the ciphertext must differ from the input.
		Assert.Equal("function Program() end", Crypter.Decrypt(secret));
	}
}
