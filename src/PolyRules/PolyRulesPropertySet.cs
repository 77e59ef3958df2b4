/*
 * The properties of the task's shapes. A property set names some of them: the ones a rule asks
 * for, or a shape's own before defaults fill in the rest; ShapeBuildInstructions holds all of
 * them, for a Shape to be built from.
 */
using System;
using System.Linq;
using LightJson;

namespace PolyRules {
    public enum PolyRulesShape { Circle, Square, Triangle, Star }

    public enum PolyRulesColor { Red, Green, Blue, Yellow }

    public enum PolyRulesTexture { Solid, Striped, Dotted }

    public enum PolyRulesSize { Small, Medium, Large }

    public class PolyRulesPropertySet {
        public PolyRulesShape? Shape;
        public PolyRulesColor? InnerColor;
        public PolyRulesTexture? Texture;
        public PolyRulesSize? SizeMultiplier;

        /// <summary>
        /// Reads "Shape", "InnerColor", "Texture" and "Size", each the name of a member of its enum;
        /// an unknown name throws.
        /// </summary>
        public static PolyRulesPropertySet FromJson(JsonObject json) {
            var item = new PolyRulesPropertySet();
            foreach (var (key, value) in json) {
                switch (key) {
                    case "Shape":
                        item.Shape = Parse<PolyRulesShape>(value);
                        break;
                    case "InnerColor":
                        item.InnerColor = Parse<PolyRulesColor>(value);
                        break;
                    case "Texture":
                        item.Texture = Parse<PolyRulesTexture>(value);
                        break;
                    case "Size":
                        item.SizeMultiplier = Parse<PolyRulesSize>(value);
                        break;
                }
            }
            return item;
        }

        private static T Parse<T>(JsonValue value) where T : struct, Enum => (T) Enum.Parse(typeof(T), value.AsString);

        /// <summary>
        /// Whether the shape has every property this set names; an empty set matches any shape.
        /// </summary>
        public bool Matches(ShapeBuildInstructions shape) {
            return (Shape == null || Shape == shape.shape) && (InnerColor == null || InnerColor == shape.innerColor) &&
                   (Texture == null || Texture == shape.texture) && (SizeMultiplier == null || SizeMultiplier == shape.size);
        }
    }

    public class ShapeBuildInstructions {
        public PolyRulesShape shape;
        public PolyRulesColor innerColor;
        public PolyRulesTexture texture;
        public PolyRulesSize size;

        /// <summary>
        /// Takes each property from the first of the sets that names it (a set may be null), or
        /// else the first member of its enum.
        /// </summary>
        public static ShapeBuildInstructions From(params PolyRulesPropertySet[] sets) {
            return new ShapeBuildInstructions {
                shape = sets.Select(s => s?.Shape).FirstOrDefault(v => v != null) ?? default,
                innerColor = sets.Select(s => s?.InnerColor).FirstOrDefault(v => v != null) ?? default,
                texture = sets.Select(s => s?.Texture).FirstOrDefault(v => v != null) ?? default,
                size = sets.Select(s => s?.SizeMultiplier).FirstOrDefault(v => v != null) ?? default
            };
        }

        public JsonObject ToJson() {
            return new JsonObject {
                {"Shape", shape.ToString()},
                {"InnerColor", innerColor.ToString()},
                {"Texture", texture.ToString()},
                {"Size", size.ToString()}
            };
        }

        public override string ToString() => $"{size} {innerColor} {texture} {shape}";
    }
}
