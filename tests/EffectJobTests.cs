/*
 * Checks particle and sound effects and placed scene markers through the loaded game, and the
 * velocities the trail effects give their particles. Velocities seeds a system with particles of
 * chosen remaining lifetime, runs one frame and reads back what the trail set. Leg builds the
 * expected leg vectors from scene points, and Near compares them within 0.01.
 */
using UnityEngine;
using Xunit;

public class EffectJobTests
{
	[Fact]
	public void EffectsPlayWhileNamedAndTheSceneEffectsKeepTheirPlaces()
	{
		Play.Load();
		Play.Do("click UI/Plots/Plot1/Buy");
		Play.Do("click UI/Plots/Plot2/Buy");
		Play.Do("click UI/OpenAchievments");
		Play.Do("click UI/Achievments/Achievments/Close");
		Assert.True(Play.Find("World/SceneCamera1").activeSelf);
		Play.Do("click UI/OpenAchievments");
		// Opening achievements hides SceneCamera1, and closing them shows it again.
		Assert.False(Play.Find("World/SceneCamera1").activeSelf);
		Play.Do("click UI/Achievments/Achievments/Plots/ButAdward");
		Play.Do("wait 0.3");
		ParticleSystem reward = Play.Get<ParticleSystem>("UI/Effects/Reward");
		Assert.True(reward.isPlaying);
		Assert.False(Play.Get<ParticleSystem>("UI/Effects/BuyGem").isPlaying);
		Assert.True(Play.Get<AudioSource>("Sounds/_UI/_Start").isPlaying);
		ParticleSystem.Particle[] flying = new ParticleSystem.Particle[reward.particleCount];
		reward.GetParticles(flying);
		// The last particle read back is expected to rise straight up at 100.
		Assert.Equal(new Vector3(0, 100, 0), flying[flying.Length - 1].velocity);
		Play.Do("wait 0.3");
		// EffectUi is expected to be empty again 0.6 s after the reward.
		Assert.Equal("", MainGame.EffectUi);
		Play.Do("wait 4");
		Assert.False(reward.isPlaying);
		// By 4.6 s the burst has stopped and holds no particles.
		Assert.Equal(0, reward.particleCount);
		Play.Do("click UI/Achievments/Achievments/Close");
		Assert.True(Play.Find("World/SceneCamera1").activeSelf);

		Assert.True(Play.Get<ParticleSystem>("World/CoinFlow").particleCount > 0);
		foreach (Renderer r in Play.Find("World/Sparkle").GetComponentsInChildren<Renderer>())
			Assert.Equal(("Effects", 5), (r.sortingLayerName, r.sortingOrder));
		float turned = Play.Find("World/Windmill").transform.rotation.eulerAngles.y;
		Play.Do("wait 3");
		// The windmill turns 180 degrees in 3 s. The % 360 is needed because Quaternion keeps
		// angles in 0 to 360, so 270 + 180 must compare as 90.
		Assert.Equal((turned + 180) % 360, Play.Find("World/Windmill").transform.rotation.eulerAngles.y, 2);
		// GemMarker sits 13 to the right of the Gems label, and ComingSoon sits exactly on Beyond.
		Assert.Equal(Play.Find("UI/Gems").transform.position.x + 13, Play.Find("World/GemMarker").transform.position.x);
		Assert.Equal(Play.Find("World/Beyond").transform.position, Play.Find("UI/ComingSoon").transform.position);
		Play.NoScriptThrew();
	}

	// Puts particles of lifetime 12 with the given remaining lifetimes into the system, runs one
	// frame and returns the velocities the trail gave them.
	static Vector3[] Velocities(string path, params float[] remaining)
	{
		ParticleSystem system = Play.Get<ParticleSystem>(path);
		ParticleSystem.Particle[] parts = new ParticleSystem.Particle[remaining.Length];
		// Only lifetimes are set; with startLifetime 12, the remaining lifetime decides which leg
		// each particle is on.
		for (int i = 0; i < parts.Length; i++) parts[i] = new ParticleSystem.Particle { startLifetime = 12, remainingLifetime = remaining[i] };
		system.SetParticles(parts, parts.Length);
		Engine.Frame();
		system.GetParticles(parts);
		Vector3[] velocities = new Vector3[parts.Length];
		for (int i = 0; i < parts.Length; i++) velocities[i] = parts[i].velocity;
		return velocities;
	}

	/// <summary>
	/// Gives the offset from one scene point to the next, in world positions.
	/// </summary>
	static Vector3 Leg(string from, string to) { return Play.Find(to).transform.position - Play.Find(from).transform.position; }

	/// <summary>
	/// Compares with a 0.01 tolerance and reports both vectors on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " but was " + actual); }

	[Fact]
	public void TheTwoLegTrailGoesAlongTheFirstLegThenBendsOntoTheSecondWithoutAJump()
	{
		Play.Load();
		Vector3 first = Leg("World/CoinFlow", "World/CoinFlow/Bend"), second = Leg("World/CoinFlow/Bend", "World/CoinFlow/End");
		Vector3[] v = Velocities("World/CoinFlow", 11, 8.9999f, 6, 3, 0.5f);
		// Two legs over 12 s give 6 s each, so the speed is the leg divided by 6, that is, times
		// 2/12.
		float f = 2f / 12;
		Near(first * f, v[0]);
		Near(first * f, v[1]);
		// 6 s left is the bend itself and is expected exactly halfway between the legs. Since
		// 8.9999 s and 3 s left are still fully on one leg, the blend stays within that span.
		Near((first + second) / 2 * f, v[2]);
		Near(second * f, v[3]);
		Near(second * f, v[4]);
		Play.NoScriptThrew();
	}

	[Theory]
	[InlineData("World/Area1/Lot1/Trail", "World/Area1/CoinUp", "World/Area1/CoinOver", "World/EndPoint")]
	[InlineData("UI/Effects/Reward", "UI/Effects/Rise", "UI/Effects/Turn", "UI/Gems")]
	public void TheThreeLegTrailGoesStraightCurvesTwiceAndEndsStraight(string path, string target1, string target2, string target3)
	{
		Play.Load();
		Vector3 first = Leg(path, target1), second = Leg(target1, target2), third = Leg(target2, target3);
		Vector3[] v = Velocities(path, 11, 9.9999f, 8, 6.0001f, 5.9999f, 4, 2.0001f, 0.5f);
		// Three legs over 12 s give 4 s each, so the speed is the leg times 3/12.
		float f = 3f / 12;
		Near(first * f, v[0]);
		Near(first * f, v[1]);
		// The bends fall at 8 s and 4 s left and are expected halfway between legs. 9.9999 and
		// 6.0001 sit on single legs around the first bend, and 5.9999 and 2.0001 around the
		// second.
		Near((first + second) / 2 * f, v[2]);
		Near(second * f, v[3]);
		Near(second * f, v[4]);
		Near((second + third) / 2 * f, v[5]);
		Near(third * f, v[6]);
		Near(third * f, v[7]);
		Play.NoScriptThrew();
	}
}
