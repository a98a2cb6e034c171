/*
 * Stand-in for the Unity engine, not the engine: scene loading, the UI slider, the navigation
 * agent and TextMesh Pro's text, with only what src/ and a host call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action layout)> scenes = new Dictionary<int, (string, Action)>();
        static Scene active;
        static readonly Queue<(int index, AsyncOperation operation)> pending = new Queue<(int, AsyncOperation)>();

        /// <summary>Stand-in only: a host registers each scene by build index and name, as the code that lays it out.</summary>
        public static void Register(int buildIndex, string name, Action layout) => scenes[buildIndex] = (name, layout);

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at the end of the frame, after the loads asked for before it.</summary>
        public static void LoadScene(string sceneName) =>
            pending.Enqueue((scenes.First(s => s.Value.name == sceneName).Key, new AsyncOperation { progress = 0.9f }));

        /// <summary>Loads over a few frames, after the loads asked for before it; each call is a load of its own.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            pending.Enqueue((sceneBuildIndex, operation));
            return operation;
        }

        /// <summary>The end of a frame: progress climbs to 0.9, then the scene's objects go and the new scene is laid out.</summary>
        internal static void Advance()
        {
            if (!pending.TryPeek(out var load)) return;
            (int index, AsyncOperation operation) = load;
            if (operation.progress < 0.9f)
            {
                operation.progress = Math.Min(operation.progress + 0.3f, 0.9f);
                return;
            }
            pending.Dequeue();
            Engine.Unload();
            active = new Scene { name = scenes[index].name };
            operation.progress = 1;
            operation.isDone = true;
            scenes[index].layout();
        }

        internal static void Reset()
        {
            scenes.Clear();
            pending.Clear();
            active = default;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Moves its transform straight toward the destination at its speed, each frame.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}
