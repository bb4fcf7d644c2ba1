/*
 * Checks the course par table: 4 by 18, so 72 entries, each from 3 to 5.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneMessageTests : GameTest {
	[Fact]
	public void InitGivesEveryHoleOfTheFourCoursesAParOfThreeToFive() {
		start();
		Assert.Equal(4, SceneMessage.sceneStandardBar.GetLength(0));
		Assert.Equal(18, SceneMessage.sceneStandardBar.GetLength(1));
		foreach (int par in SceneMessage.sceneStandardBar) Assert.InRange(par, 3, 5);
		Assert.Equal(4, SceneMessage.sceneStandardBar[0, 0]);
		Assert.Equal(5, SceneMessage.sceneStandardBar[0, 17]);
	}
}
