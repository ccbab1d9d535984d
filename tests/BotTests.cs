/*
 * Builds a bot with tools under it, or a terrain with a bucket, then steps whole frames through
 * the shared scene helpers. After each press or touch it checks the Status flags, the GUI label or
 * the heightmap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BotTests : SceneTest
{
	/// <summary>
	/// Unlike the example host's Tool, any tag set is allowed, so tools without "Tool" can be mixed
	/// in.
	/// </summary>
	private static GameObject Tool(string name, GameObject bot, params string[] tags)
	{
		GameObject tool = Make(name, "MultiTag", bot);
		tool.AddComponent<MultiTag>().Tags = tags;
		tool.AddComponent<SimpleToolController>();
		return tool;
	}

	/// <summary>
	/// Runs a frame so that OnGUI draws afresh, then returns the first label, which names the
	/// selected tool and its state.
	/// </summary>
	private static string Label()
	{
		Frames(1);
		return GUI.controls.First(c => !c.isButton).text;
	}

	[Fact]
	public void BotControllerSwitchesAndActivatesToolsFoundThroughMultiTag()
	{
		GameObject bot = Player();
		bot.AddComponent<BotController>().player = bot;
		Make("untagged", parent: bot);
		Tool("bucket", bot, "Bucket");
		GameObject excavator = Tool("excavator", bot, "Tool", "Excavator");
		Tool("container", bot, "Tool", "Container");
		Status status = bot.GetComponent<Status>();
		Assert.Equal("excavator - inactive", Label());

		Press("Activate Tool");
		Assert.True(status.miningActive);
		Assert.True(excavator.GetComponent<ToolController>().isActive);
		Assert.Equal("excavator - active", Label());

		Press("Switch Tools");
		Assert.Equal("container - inactive", Label());
		Press("Activate Tool");
		Assert.True(status.dumpingActive);
		Frames(1);
		// Deactivating the container must leave the excavator mining.
		Press("Deactivate Tool");
		Assert.False(status.dumpingActive);
		Assert.True(status.miningActive);

		Press("Switch Tools");
		Assert.Equal("excavator - active", Label());
		Press("Deactivate Tool");
		Assert.False(status.miningActive);
	}

	[Fact]
	public void TerrainMinerRaisesTheTerrainUnderTheBucketOnlyWhenOnTerrainAndMining()
	{
		GameObject terrain = Make("terrain", "Terrain");
		TerrainData data = terrain.AddComponent<Terrain>().terrainData = new TerrainData { heightmapResolution = 11, size = new Vector3(10, 2, 10) };
		terrain.AddComponent<TerrainModifier>();
		GameObject excavator = Make("excavator");
		ToolController tool = excavator.AddComponent<SimpleToolController>();
		GameObject bucket = Make("bucket", parent: excavator, position: new Vector3(3, 0, 4));
		bucket.AddComponent<TerrainMiner>();
		GameObject rock = Make("rock");
		// Heights are stored as fractions of size.y (here 2), so this gives world units at grid
		// point x 3, z 4, under the bucket.
		float Height() => data.GetHeights(3, 4, 1, 1)[0, 0] * data.size.y;
		Frames(1);

		tool.activate();
		Touch(bucket, rock);
		Frames(1);
		Touch(bucket, terrain);
		tool.deactivate();
		Touch(bucket, rock);
		Frames(1);
		Assert.Equal(0, Height());

		tool.activate();
		Touch(bucket, rock);
		Frames(2);
		Assert.Equal(0.1f, Height(), 4);
		// The transposed point stays flat, which shows that x and z are not swapped.
		Assert.Equal(0, data.GetHeights(4, 3, 1, 1)[0, 0]);
	}
}
