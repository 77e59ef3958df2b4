using System.Collections.Generic;
using System.IO;
using Storage;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A skin's Apply: the camera's colour, then the buttons' sprites, the texts' fonts and the
    /// images' colours, in that order, up to the first pair that lacks its key or value; and the
    /// skins of the start's scene.
    /// </summary>
    [Collection("PlayerLoop")]
    public class SkinTests
    {
        private static KVPDictionaryForSOs<K, V> Pair<K, V>(K key, V value) => new KVPDictionaryForSOs<K, V> { key = key, value = value };

        [Fact]
        public void ApplySetsEachPairAndStopsAtTheFirstEmptyOne()
        {
            PlayerLoop.Reset();
            SkinWIRCS skin = SceneObjects.Create<SkinWIRCS>();
            Button first = new GameObject("first").AddComponent<Button>(), second = new GameObject("second").AddComponent<Button>();
            TextMeshProUGUI text = new GameObject("text").AddComponent<TextMeshProUGUI>();
            Image image = new GameObject("image").AddComponent<Image>();
            Sprite sprite = new Sprite { name = "skinned" };
            TMP_FontAsset font = ScriptableObject.CreateInstance<TMP_FontAsset>();
            skin.buttonSprite = new List<KVPDictionaryForSOs<Button, Sprite>> { Pair(first, sprite) };
            skin.textMeshProGUIFont = new List<KVPDictionaryForSOs<TextMeshProUGUI, TMP_FontAsset>> { Pair(text, font) };
            skin.imageColors = new List<KVPDictionaryForSOs<Image, Color>> { Pair(image, Color.green) };

            skin.Apply();
            Assert.Equal(skin.backgroundColor, skin._camera.backgroundColor);
            Assert.Same(sprite, first.image.sprite);
            Assert.Same(font, text.font);
            Assert.Equal(Color.green, image.color);

            image.color = Color.white;
            skin.backgroundColor = Color.blue;
            skin.buttonSprite = new List<KVPDictionaryForSOs<Button, Sprite>> { Pair<Button, Sprite>(first, null), Pair(second, sprite) };
            skin.Apply();
            Assert.Equal(Color.blue, skin._camera.backgroundColor);
            Assert.Null(second.image.sprite);
            Assert.Equal(Color.white, image.color);
        }

        /// <summary>
        /// The flanker example with the WIRCS or the ADHD skin runs to its end on that skin's
        /// view elements.
        /// </summary>
        [Theory]
        [InlineData(SkinType.WIRCS)]
        [InlineData(SkinType.ADHD)]
        public void AnEFMatStageRunsOnTheSkinItNames(SkinType skinType)
        {
            string battery = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(battery, File.ReadAllText(DmccAxCptTests.Example("efmat-flanker.json"))
                .Replace("\"EFMatFlankerTask\",", $"\"EFMatFlankerTask\", \"SkinType\": {(int)skinType},"));

            Assert.Equal("4:3/1/0 4:4/0/0 4:2/1/1", DmccAxCptTests.Summaries(DmccAxCptTests.Run(battery, DmccAxCptTests.Example("efmat-flanker.txt"))));
        }
    }
}
