// Stand-in for Unity's engine, not Unity itself: MonoBehaviour, coroutines and the frame loop
// that Unity runs, for the start to call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the coroutine at once up to its first yield; the frame loop resumes it
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        // Unity's log
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }

        // Calls the message as Unity does: the class's own method, else one declared in a base class, private or not
        internal void Call(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal bool done;
        IEnumerator routine;
        object waitingFor;
        float resumeAt;
        int steppedAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            steppedAt = EngineLoop.frame;
            done = !routine.MoveNext();
            waitingFor = done ? null : routine.Current;
            if (waitingFor is WaitForSeconds wait)
            {
                resumeAt = Time.time + wait.seconds;
            }
        }

        // null waits one frame, WaitForSeconds its game time, a coroutine until it ends
        internal bool Ready()
        {
            if (steppedAt == EngineLoop.frame)
            {
                return false;
            }
            if (waitingFor is WaitForSeconds)
            {
                return Time.time >= resumeAt;
            }
            if (waitingFor is Coroutine inner)
            {
                return inner.done;
            }
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The frame loop: each frame starts what hasn't started, calls Update, resumes the coroutines
    // and carries out the Destroys that are due
    public static class EngineLoop
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        static List<(GameObject target, float at)> destroys = new List<(GameObject, float)>();

        public static void NewScene()
        {
            scene.Clear();
            coroutines.Clear();
            destroys.Clear();
            Time.time = 0f;
        }

        // Runs frames until no coroutine, no Destroy and no Start is pending
        public static void RunUntilIdle()
        {
            do
            {
                Frame();
            }
            while (coroutines.Count > 0 || destroys.Count > 0 || Behaviours().Exists(behaviour => !behaviour.started));
        }

        internal static void Destroy(GameObject target, float t)
        {
            destroys.Add((target, Time.time + t));
        }

        static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && coroutine.Ready())
                {
                    coroutine.Step();
                }
            }
            foreach ((GameObject target, float at) due in destroys.FindAll(destroy => destroy.at <= Time.time))
            {
                destroys.Remove(due);
                Remove(due.target);
            }
            coroutines.RemoveAll(coroutine => coroutine.done || coroutine.owner.gameObject.destroyed);
        }

        static void Remove(GameObject target)
        {
            target.destroyed = true;
            scene.Remove(target);
            foreach (Transform child in target.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in scene)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }
    }
}
