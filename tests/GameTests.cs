using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void BackReturnsToTheMenuUnpaused()
    {
        Engine.scenes[0] = () => new GameObject("Menu");
        Time.timeScale = 0;
        new GameObject("Back").AddComponent<Pause>().menu();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
    }
}
