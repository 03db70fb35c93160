// Stand-in for Unity's assets and the components that show or play them: sprites and atlases,
// text, the animator, audio (no real sound: what plays is logged), cameras, Resources and the
// asset bundles, which here are text files with one atlas a line: `atlasName spriteName ...`.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.U2D;

namespace UnityEngine
{
    public class Sprite : Object
    {
        // Stand-in constructor: Unity makes sprites from imported art.
        public Sprite(string _Name)
        {
            name = _Name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }

    public class TextAsset : Object
    {
        public string text;

        public TextAsset(string _Text)
        {
            text = _Text;
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public string lastTrigger;

        public void SetTrigger(string _Name)
        {
            lastTrigger = _Name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool mute;
        public AudioClip clip;
        public float panStereo;

        public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }

        public void Play()
        {
            Debug.Log("(plays " + (clip == null ? "nothing" : clip.name) + (mute ? ", muted)" : ")"));
        }

        public void Stop()
        {
        }

        public void PlayOneShot(AudioClip _Clip, float _Volume = 1)
        {
            Debug.Log("(sound " + _Clip.name + (mute ? ", muted)" : ")"));
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Gives the first active object's camera, without the MainCamera tag check of Unity's
        /// Camera.main.
        /// </summary>
        public static Camera main { get { return Engine.Find<Camera>(); } }

        // An orthographic camera: the screen spans 2 * orthographicSize in height.
        public Vector3 ScreenToWorldPoint(Vector3 _Pos)
        {
            float h = orthographicSize * 2;
            float w = h * Screen.width / Screen.height;
            return transform.position + new Vector3((_Pos.x / Screen.width - 0.5f) * w, (_Pos.y / Screen.height - 0.5f) * h, _Pos.z);
        }
    }

    public static class Resources
    {
        // The file Resources/<path>.* beside the program, else null.
        public static T Load<T>(string _Path) where T : Object, new()
        {
            string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(_Path));
            string name = Path.GetFileName(_Path);
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, name + ".*").Length == 0)
            {
                return null;
            }
            // Only the name is set; the file's content is not read, unlike Unity, which loads the
            // asset itself.
            return new T { name = name };
        }
    }

    public class AssetBundle : Object
    {
        List<SpriteAtlas> Atlases = new List<SpriteAtlas>();

        public static AssetBundle LoadFromFile(string _Path)
        {
            if (!File.Exists(_Path))
            {
                return null;
            }
            AssetBundle bundle = new AssetBundle { name = Path.GetFileName(_Path) };
            foreach (string line in File.ReadAllLines(_Path))
            {
                string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                {
                    bundle.Atlases.Add(new SpriteAtlas(words[0], words.Skip(1).Select(s => new Sprite(s)).ToArray()));
                }
            }
            return bundle;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return Atlases.OfType<T>().ToArray();
        }

        /// <summary>
        /// Does nothing, where Unity frees the bundle and, given true, also the objects loaded from
        /// it.
        /// </summary>
        public void Unload(bool _UnloadAllLoadedObjects)
        {
        }
    }

    public class WWW
    {
        public string error;
        public AssetBundle assetBundle;

        public static WWW LoadFromCacheOrDownload(string _Url, int _Version)
        {
            // The URL is read as a local file path and the version ignored: nothing is downloaded
            // or cached.
            AssetBundle bundle = AssetBundle.LoadFromFile(_Url);
            return new WWW { assetBundle = bundle, error = bundle == null ? "no bundle at " + _Url : null };
        }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        Sprite[] Sprites;

        // Stand-in constructor: Unity packs atlases from art in the editor.
        public SpriteAtlas(string _Name, params Sprite[] _Sprites)
        {
            name = _Name;
            Sprites = _Sprites;
        }

        public int spriteCount { get { return Sprites.Length; } }

        public Sprite GetSprite(string _Name)
        {
            return Sprites.FirstOrDefault(s => s.name == _Name);
        }
    }
}
