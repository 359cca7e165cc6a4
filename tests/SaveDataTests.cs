/*
 * Checks that level and sequence data store a Vector3 as a serializable Vector until deserialized,
 * while strings, ints and null pass through unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveDataTests
{
	[Fact]
	public void LevelAndSequenceDataStoreVector3AsVectorAndTurnItBack()
	{
		LevelData level = new LevelData();
		level.AddData("pos", new Vector3(1f, 2f, 3f));
		level.AddData("name", "Game1");
		level.AddData("empty", null);
		// Before DeSerializeDatas runs, the stored value is a Vector whose X, Y and Z equal the
		// Vector3's components.
		Vector stored = Assert.IsType<Vector>(level.GetData("pos"));
		Assert.Equal(new[] { 1f, 2f, 3f }, new[] { stored.X, stored.Y, stored.Z });
		level.DeSerializeDatas();
		Assert.Equal(new Vector3(1f, 2f, 3f), level.GetData("pos"));
		Assert.Equal("Game1", level.GetData("name"));
		Assert.Null(level.GetData("empty"));
		// The null entry still counts, so three adds give 3.
		Assert.Equal(3, level.Count());

		SequenceData seq = new SequenceData();
		seq.AddData("playerpos", new Vector3(-4f, 0.5f, 9f));
		seq.AddData("keys", 2);
		Assert.IsType<Vector>(seq.GetData("playerpos"));
		seq.DeSerializeData();
		Assert.Equal(new Vector3(-4f, 0.5f, 9f), seq.GetData("playerpos"));
		Assert.Equal(2, seq.GetData("keys"));
		// A key that was never added reads as null.
		Assert.Null(seq.GetData("missing"));
	}
}
