// Small working replacement of SideLoader: loads each plug-in folder's SideLoader pack, raising its two events around that.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SideLoader {
    public class SLPack {
        public Dictionary<string, Texture2D> Texture2D = new Dictionary<string, Texture2D>();
    }

    public static class SL {
        public static event Action BeforePacksLoaded;
        public static event Action OnPacksLoaded;
        static readonly Dictionary<string, SLPack> packs = new Dictionary<string, SLPack>();

        public static SLPack GetSLPack(string name) => packs[name];

        public static void LoadPacks(string pluginsFolder) {
            BeforePacksLoaded?.Invoke();
            foreach (var folder in Directory.GetDirectories(pluginsFolder)) {
                var packFolder = Path.Combine(folder, "SideLoader");
                if (!Directory.Exists(packFolder))
                    continue;
                var pack = packs[Path.GetFileName(folder)] = new SLPack();
                var textureFolder = Path.Combine(packFolder, "Texture2D");
                if (Directory.Exists(textureFolder))
                    foreach (var file in Directory.GetFiles(textureFolder, "*.png")) {
                        var name = Path.GetFileNameWithoutExtension(file);
                        // The stub keeps only the file's name and never reads the PNG. SideLoader
                        // itself loads the image data into the texture.
                        pack.Texture2D[name] = new Texture2D { name = name };
                    }
            }
            OnPacksLoaded?.Invoke();
        }
    }

    public static class CustomTextures {
        public enum SpriteBorderTypes { NONE }

        public static Sprite CreateSprite(Texture2D texture, SpriteBorderTypes borderType) => new Sprite { name = texture.name, texture = texture };
    }
}
