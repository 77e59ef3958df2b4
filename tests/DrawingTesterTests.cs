/*
 * Opens the drawing tester scene, draws strokes on its image through the client's drag handlers,
 * and presses its buttons while stepping the player loop. Image pixels are read straight from the
 * sprite's texture.
 */
using System.Linq;
using BGC.Drawing;
using Launch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The drawing tester as the start opens it: drags on its 100 by 100 image, centred on the
    /// origin, become strokes; recolour fades the last stroke's path from black to red over 1.5 s;
    /// clear drops the image and the fades under way.
    /// </summary>
    [Collection("PlayerLoop")]
    public class DrawingTesterTests
    {
        private static DrawingImageClient Open()
        {
            PlayerLoop.Reset();
            Scenes.Create(typeof(DrawingTesterController));
            // One step lets the scene build its objects before the image client is looked up.
            PlayerLoop.Step();
            return Object.FindObjectOfType<DrawingImageClient>();
        }

        private static void Drag(DrawingImageClient image, params (float x, float y)[] points)
        {
            PointerEventData[] events = points.Select(p => new PointerEventData { position = new Vector2(p.x, p.y) }).ToArray();
            image.OnBeginDrag(events[0]);
            // Every point after the first, the last included, goes to OnDrag, and the drag then
            // ends on the last point.
            events.Skip(1).ToList().ForEach(image.OnDrag);
            image.OnEndDrag(events[events.Length - 1]);
        }

        private static void Click(string button) => GameObject.Find(button).GetComponent<Button>().OnPointerClick(new PointerEventData());

        private static Color Pixel(DrawingImageClient image, int x, int y) => image.GetComponent<Image>().sprite.texture.GetPixel(x, y);

        /// <summary>
        /// Steps the loop until the engine clock has moved on by at least the given seconds.
        /// </summary>
        private static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end;)
            {
                PlayerLoop.Step();
            }
        }

        [Fact]
        public void RecolourFadesOnlyTheLastStrokesPath()
        {
            DrawingImageClient image = Open();
            Drag(image, (-40, -40), (-40, 0), (-40, 40));
            Drag(image, (-20, 0), (0, 0), (20, 0));
            Click("recolorButton");
            Run(0.75f);
            // The image spans -50 to 50, so pixel (40, 50) is point (-10, 0) on the second stroke;
            // after 0.75 s of the 1.5 s fade it is about half red.
            Color halfway = Pixel(image, 40, 50);
            Run(1f);

            Assert.InRange(halfway.r, 0.3f, 0.7f);
            // After 1.75 s in all the fade is over; pixel (65, 50) is point (15, 0), also on the
            // last stroke.
            Assert.Equal(Color.red, Pixel(image, 40, 50));
            Assert.Equal(Color.red, Pixel(image, 65, 50));
            // Pixel (10, 70) is point (-40, 20) on the first stroke, which keeps its black; (90,
            // 90) lies on no stroke.
            Assert.Equal(Color.black, Pixel(image, 10, 70));
            Assert.Equal(Color.clear, Pixel(image, 90, 90));
        }

        [Fact]
        public void ClearDropsTheImageAndTheFadesUnderWay()
        {
            DrawingImageClient image = Open();
            Drag(image, (-20, 0), (0, 0), (20, 0));
            Click("recolorButton");
            Run(0.5f);
            Click("clearButton");
            Run(0.5f);
            // Recolouring after the clear leaves the image empty, so the halted fade paints
            // nothing more.
            Click("recolorButton");
            Run(0.5f);

            Assert.All(image.GetComponent<Image>().sprite.texture.GetPixels(), c => Assert.Equal(Color.clear, c));
        }
    }
}
