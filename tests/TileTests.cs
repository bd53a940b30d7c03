// The tile rules that the ride rests on.
using UnityEngine;
using Xunit;

public class TileTests
{
	/// <summary>A rider at (x, y) whose feet point is its own position.</summary>
	static Transform Rider(float x, float y)
	{
		// The rider's transform alone stands for its feet point.
		Transform rider = new GameObject("Rider").transform;
		rider.position = new Vector3(x, y, 0);
		return rider;
	}
	static T At<T>(T tile) where T : Tile
	{
		// With the tile at the origin, every expected number below is in the tile's own
		// coordinates.
		tile.tilePos = new Vector3(0, 0, 0);
		return tile;
	}

	[Fact]
	public void FlatTileSnapsASinkingRiderToItsTopAndLeavesARiderAboveAlone()
	{
		using (new Play())
		{
			Tile1 flat = At(new Tile1());
			Transform sunk = Rider(2, -2);
			// The rider at y = -2 is below the top, so it is lifted to 5 - 5.7 = -0.7; the rider
			// at y = 1 is above that and untouched.
			Assert.True(flat.CheckCollision(sunk, sunk, false));
			Assert.Equal(5 - 5.7f, sunk.position.y, 3);
			Transform above = Rider(2, 1);
			Assert.False(flat.CheckCollision(above, above, false));
			Assert.Equal(1, above.position.y);
		}
	}

	[Fact]
	public void SlopeTileAngleRunsAcrossItsWidth()
	{
		using (new Play())
		{
			Tile2 slope = At(new Tile2());
			// The angle falls evenly across the width of 10: 0 at x = -5, -22.5 at the centre and
			// -45 at x = 5.
			Assert.Equal(0, slope.GetSlopeAtCollisionPoint(Rider(-5, 0)), 3);
			Assert.Equal(-22.5f, slope.GetSlopeAtCollisionPoint(Rider(0, 0)), 3);
			Assert.Equal(-45, slope.GetSlopeAtCollisionPoint(Rider(5, 0)), 3);
		}
	}

	[Fact]
	public void SlamTileSlamsOnlyInItsMiddleLow()
	{
		using (new Play())
		{
			Tile10 tile = At(new Tile10());
			// A slam needs both x and y low: (1, 2) slams, while x = 3 or y = 3 does not.
			Assert.True(tile.CheckSlam(Rider(1, 2)));
			Assert.False(tile.CheckSlam(Rider(3, 2)));
			Assert.False(tile.CheckSlam(Rider(1, 3)));
		}
	}

	[Fact]
	public void HalfSlamTilesSlamLowOnlyOnTheirOwnSideOfTheCentre()
	{
		using (new Play())
		{
			Transform right = Rider(2, -2), left = Rider(-2, -2);
			// Tile2114 slams only on the right of the centre, Tile2116 only on the left.
			Assert.True(At(new Tile2114()).CheckSlam(right));
			Assert.False(At(new Tile2114()).CheckSlam(left));
			Assert.True(At(new Tile2116()).CheckSlam(left));
			Assert.False(At(new Tile2116()).CheckSlam(right));
		}
	}

	[Fact]
	public void RaisedHalfTileSnapsARiderAboveItOnlyWhenForced()
	{
		using (new Play())
		{
			Tile77 tile = At(new Tile77());
			Transform rider = Rider(2, 3);
			// A rider above the raised half is left alone unless forced, then snapped to
			// -(collisionBuffer + grindDepth).
			Assert.False(tile.CheckCollision(rider, rider, false));
			Assert.True(tile.CheckCollision(rider, rider, true));
			Assert.Equal(-(Tile.collisionBuffer + Tile.grindDepth), rider.position.y, 3);
		}
	}

	[Fact]
	public void GrindTileGrindsPastItsFirstSeventh()
	{
		using (new Play())
		{
			Tile292 rail = At(new Tile292());
			// From the left edge at x = -5, the first seventh of 10 ends near -3.57, so x = -4
			// does not grind and x = -3 does.
			Assert.False(rail.IsGrind(Rider(-4, 5)));
			Assert.True(rail.IsGrind(Rider(-3, 5)));
			Assert.False(new Tile1().IsGrind(Rider(0, 5)));
		}
	}

	[Fact]
	public void TileNineFallsFortyFiveDegreesAcrossItsWidth()
	{
		using (new Play())
		{
			Tile60 tile = At(new Tile60());
			Assert.Equal(60, tile.GetTileID());
			Assert.Equal(45, tile.GetSlopeAtCollisionPoint(Rider(0, 0)));
			// The surface drops 10 across the width of 10, from 4.3 at x = -5 to -5.7 at x = 5,
			// which is the 45 degrees; each rider starts 0.5 below it.
			Transform left = Rider(-5, 5 - 0.7f - 0.5f), right = Rider(5, 5 - 10.7f - 0.5f), above = Rider(0, 0);
			Assert.True(At(new Tile9()).CheckCollision(left, left, false));
			Assert.Equal(5 - 0.7f, left.position.y, 3);
			Assert.True(tile.CheckCollision(right, right, false));
			Assert.Equal(5 - 10.7f, right.position.y, 3);
			// At the centre the surface is below y = 0, so a rider there is above it and no
			// collision happens.
			Assert.False(tile.CheckCollision(above, above, false));
		}
	}
}
