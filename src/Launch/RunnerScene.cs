extern alias InfiniteRunner;
using System.Reflection;
using InfiniteRunner::MoreMountains.InfiniteRunnerEngine;
using UnityEngine;

namespace Launch
{
    /// <summary>
    /// The runner's scene, which the start opens as LevelManager (the runner is an assembly that
    /// the program sees only under the alias InfiniteRunner).
    /// </summary>
    public static class RunnerScene
    {
        public static Assembly Assembly => typeof(LevelManager).Assembly;

        /// <summary>
        /// The level: a character that runs in place at the starting position, within death
        /// bounds 30 by 20 around it, two obstacles coming at it (at 10 and 25) at the level's
        /// speed, the input manager, whose main action (a jump) is the space key, and the GUI
        /// manager (level name, countdown, fader); the active scene is the runner's, which game
        /// over loads again and the start then builds anew.
        /// </summary>
        public static void Fill(GameObject scene)
        {
            var level = scene.GetComponent<LevelManager>();
            var prefabs = new GameObject("prefabs");
            prefabs.SetActive(false);
            var character = new GameObject("character").AddComponent<PlayableCharacter>();
            character.transform.SetParent(prefabs.transform, false);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(LevelManager).GetField("playableCharacters", flags).SetValue(level, new System.Collections.Generic.List<PlayableCharacter> { character });
            typeof(LevelManager).GetField("<DeathBounds>k__BackingField", flags).SetValue(level, new Bounds(Vector3.zero, new Vector3(30f, 20f, 0f)));
            foreach (float x in new[] { 10f, 25f })
            {
                var obstacle = new GameObject("obstacle").AddComponent<MovingObject>();
                obstacle.gameObject.AddComponent<BoxCollider2D>();
                obstacle.transform.position = new Vector3(x, 0f, 0f);
                obstacle.SetSpeed(10f);
            }
            new GameObject("InputManager").AddComponent<InputManager>();
            Input.Buttons["RunnerMainAction"] = KeyCode.Space;
            SceneObjects.Create<GUIManager>();
            UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.CreateScene("InfiniteRunner"));
        }
    }
}
