// Stand-in for the Unity engine, which is the host and is not rebuilt: renderers, animators,
// particles, audio, sprites and 2D colliders. They keep the state the game sets and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        public string sortingLayerName;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color;
    }

    public class TrailRenderer : Renderer
    {
        public float time;
        public float startWidth;
        public float endWidth;

        /// <summary>
        /// Clears nothing here, unlike Unity, where Clear removes every point of the trail.
        /// </summary>
        public void Clear()
        {
        }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
        public float emissionRate;
        public Color startColor;
        public int playCount;

        /// <summary>
        /// Only counts the call here, whereas Unity's Play starts emitting particles.
        /// </summary>
        public void Play()
        {
            playCount++;
        }
    }

    /// <summary>Keeps its integer parameters and the last trigger.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();
        public string lastTrigger;

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
        public void SetTrigger(string name) => lastTrigger = name;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public void Play(string clip) => lastPlayed = clip;
    }

    public class AudioSource : Behaviour
    {
        public int playCount;

        /// <summary>
        /// Only counts the call here; Unity plays the source's clip.
        /// </summary>
        public void Play() => playCount++;
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A blank placeholder with a texture size.</summary>
    public class Sprite : Object
    {
        public Texture2D texture;

        public Sprite(string name, int width, int height)
        {
            this.name = name;
            texture = new Texture2D(width, height);
        }
    }

    public class Rigidbody2D : Component
    {
    }

    public class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius;
    }
}
