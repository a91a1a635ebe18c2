// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). Scenes are not files here: the host
// registers one builder for each build index.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        public static int loadedSceneIndex = -1;

        public static void RegisterScene(int sceneBuildIndex, Action builder)
        {
            builders[sceneBuildIndex] = builder;
        }

        /// <summary>
        /// Destroys the loaded scene's objects, then builds scene sceneBuildIndex.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Debug.Log("SceneManager.LoadScene: " + sceneBuildIndex);
            Engine.DestroyAll();
            loadedSceneIndex = sceneBuildIndex;
            Engine.Build(builders[sceneBuildIndex]);
        }
    }
}
