// Stand-in for the Unity engine's player loop, which is the host and is not rebuilt: Awake, Start
// and Update, coroutines on game time, and 2D trigger physics, stepped at a fixed frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 1f / 60f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool launched;

        static int frame;
        static double time => frame * (double)step;

        /// <summary>Fresh engine state and fresh static fields of the game's assembly, as a new
        /// process has.</summary>
        public static void Reset(Assembly game)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            behaviours.Clear();
            colliders.Clear();
            coroutines.Clear();
            touching.Clear();
            launched = false;
            frame = 0;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Random.InitState(Environment.TickCount);
            AudioListener.volume = 1;
            Camera.main = null;
            EventSystem.current = null;
            Advertisement.Reset();
            Social.Reset();
            Purchasing.UnityPurchasing.Reset();
            Application.Reset();
            foreach (Type type in game.GetTypes())
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!field.IsLiteral && !field.IsInitOnly)
                    {
                        field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    }
                }
            }
        }

        /// <summary>Every Awake of the active scene, then the first frame.</summary>
        public static void Launch()
        {
            launched = true;
            Awaken();
            Frame();
        }

        public static void Frame()
        {
            frame++;
            Advertisement.Answer();
            Awaken();
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (Live(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (Live(behaviours[i]) && behaviours[i].started)
                {
                    Call(behaviours[i], "Update");
                }
            }
            int running = coroutines.Count;
            for (int i = 0; i < running; i++)
            {
                Coroutine coroutine = coroutines[i];
                // Coroutines resume whether or not their owner's object is still active, whereas
                // Unity stops a behaviour's coroutines when its game object is deactivated.
                if (!coroutine.done && coroutine.yieldedFrame < frame && time >= coroutine.resumeAt - 1e-6)
                {
                    Advance(coroutine);
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
            // Trigger messages are sent after Update and the coroutines here, whereas Unity runs
            // physics and its trigger callbacks before Update in each frame.
            Physics();
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / step); frames > 0; frames--)
            {
                Frame();
            }
        }

        internal static void Register(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviours.Add(behaviour);
            }
            if (component is Collider2D collider)
            {
                colliders.Add(collider);
            }
        }

        /// <summary>Awake runs once, when the behaviour's object is first active in the
        /// hierarchy.</summary>
        internal static void Awaken()
        {
            if (!launched)
            {
                return;
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour behaviour = behaviours[i];
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        static bool Live(Behaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy && (!(behaviour is MonoBehaviour mono) || mono.awoken);
        }

        /// <summary>Calls a message method, public or not, when the behaviour declares it.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo found = type.GetMethod(method, Members | BindingFlags.DeclaredOnly);
                if (found != null && found.GetParameters().Length == args.Length)
                {
                    try
                    {
                        return found.Invoke(target, args);
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, name = name, routine = routine };
            coroutines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (coroutine.owner == owner && coroutine.name == name)
                {
                    coroutine.done = true;
                }
            }
        }

        static void Advance(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.yieldedFrame = frame;
                // Any yielded value other than WaitForSeconds resumes on the next frame here, a
                // yielded Coroutine included. Unity waits for a yielded Coroutine to finish before
                // resuming.
                coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                coroutine.done = true;
            }
        }

        /// <summary>Colliders under a Rigidbody2D are tested against every other active collider;
        /// overlap changes are sent to the behaviours of both objects.</summary>
        static void Physics()
        {
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D mover in colliders)
            {
                Rigidbody2D body = mover.attachedRigidbody;
                if (body == null || !Live(mover))
                {
                    continue;
                }
                foreach (Collider2D other in colliders)
                {
                    // Every overlap counts as a trigger here, since colliders carry no isTrigger
                    // flag, and no collision messages are ever sent.
                    if (other.attachedRigidbody != body && Live(other) && !now.Contains((other, mover)) && Overlaps(mover, other))
                    {
                        now.Add((mover, other));
                    }
                }
            }
            foreach ((Collider2D, Collider2D) pair in now)
            {
                Send(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach ((Collider2D, Collider2D) pair in touching)
            {
                if (!now.Contains(pair))
                {
                    Send(pair, "OnTriggerExit2D");
                }
            }
            touching = now;
        }

        static void Send((Collider2D a, Collider2D b) pair, string message)
        {
            foreach ((Collider2D self, Collider2D other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
            {
                for (int i = 0; i < behaviours.Count; i++)
                {
                    if (behaviours[i].gameObject == self.gameObject && Live(behaviours[i]))
                    {
                        Call(behaviours[i], message, other);
                    }
                }
            }
        }

        /// <summary>
        /// Only centre positions and the raw size or radius are used here, whereas Unity also
        /// applies the transform's scale and rotation and the collider's offset.
        /// </summary>
        static bool Overlaps(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D && b is BoxCollider2D)
            {
                return Overlaps(b, a);
            }
            Vector3 d = b.transform.position - a.transform.position;
            if (a is BoxCollider2D box)
            {
                float halfX = box.size.x / 2, halfY = box.size.y / 2;
                if (b is BoxCollider2D otherBox)
                {
                    return Math.Abs(d.x) < halfX + otherBox.size.x / 2 && Math.Abs(d.y) < halfY + otherBox.size.y / 2;
                }
                float outX = d.x - Math.Clamp(d.x, -halfX, halfX), outY = d.y - Math.Clamp(d.y, -halfY, halfY);
                float r = ((CircleCollider2D)b).radius;
                return outX * outX + outY * outY < r * r;
            }
            float reach = ((CircleCollider2D)a).radius + ((CircleCollider2D)b).radius;
            return d.x * d.x + d.y * d.y < reach * reach;
        }
    }
}
