using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BGC.Parameters.View
{
    /// <summary>
    /// The order a group's widgets are spawned in: NaturalOrder is the order its class declares.
    /// </summary>
    public enum SpawningBehavior
    {
        NaturalOrder
    }

    /// <summary>
    /// The box a property group is shown in: its title, the dropdown of its choices and the frame
    /// that holds its widgets.
    /// </summary>
    public class PropertyGroupContainer : UnityEngine.MonoBehaviour
    {
        public Text label;
        public Text titleBox;
        public Dropdown options;
        public GameObject propertyFrame;
    }

    /// <summary>
    /// Shows the settings of a property group as widgets under a transform: a line of text per
    /// field, its title and value.
    /// </summary>
    public abstract class StimulusView : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// The class that holds the choice methods a field names without naming their class.
        /// </summary>
        protected abstract Type FallbackSetupMethodsClass { get; }

        /// <summary>
        /// Clears what the parent shows, then spawns the group's widgets there anew.
        /// </summary>
        protected void VisualizePropertyGroup(IPropertyGroup group, Transform parent, Action spawnWidgets)
        {
            foreach (Transform child in parent.Cast<Transform>().ToList())
            {
                Destroy(child.gameObject);
            }
            spawnWidgets();
        }

        protected void SpawnPropertyWidgets(IPropertyGroup group, Transform parent) =>
            SpawnPropertyWidgets(group, parent, null, SpawningBehavior.NaturalOrder);

        /// <summary>
        /// A line per field of the group; the title box, where given, shows the group's title.
        /// </summary>
        protected void SpawnPropertyWidgets(IPropertyGroup group, Transform parent, Text titleBox, SpawningBehavior behavior)
        {
            if (titleBox != null)
            {
                titleBox.text = group.GetSelectionTitle();
            }
            foreach (var field in PropertyGroupLayout.Of(group.GetType()).fields.Where(f => f.property != null))
            {
                Text line = Spawn<Text>(field.key, parent);
                line.text = $"{field.display?.displayTitle ?? field.key}: {field.property.GetValue(group)}";
            }
        }

        protected PropertyGroupContainer SpawnPropertyGroupContainer()
        {
            var container = Spawn<PropertyGroupContainer>("PropertyGroup", transform);
            container.label = Spawn<Text>("label", container.transform);
            container.titleBox = Spawn<Text>("titleBox", container.transform);
            container.options = Spawn<Dropdown>("options", container.transform);
            container.propertyFrame = new GameObject("propertyFrame");
            container.propertyFrame.transform.SetParent(container.transform, false);
            return container;
        }

        /// <summary>
        /// A dropdown in the container's frame that lists the sources the template may be given,
        /// by their display names.
        /// </summary>
        protected void SpawnParameterTemplateWidgets(IParameterTemplate template, List<string> displayNames,
            List<(string sourceName, int sourceIndex)> sources, PropertyGroupContainer container)
        {
            Dropdown sourceChoice = Spawn<Dropdown>(template.GetAdaptiveTemplateTitle(), container.propertyFrame.transform);
            sourceChoice.options = displayNames.Select(displayName => new Dropdown.OptionData(displayName)).ToList();
        }

        private static T Spawn<T>(string name, Transform parent) where T : Component
        {
            var spawned = new GameObject(name);
            spawned.transform.SetParent(parent, false);
            return spawned.AddComponent<T>();
        }
    }
}
