using System;
using System.Collections.Generic;
using System.Linq;
using TaskPattern;
using UnityEngine;

namespace Launch
{
    /// <summary>
    /// What the product's scene holds for a panel beyond what its fields name: the view elements
    /// of its task, where the panel's fields name only their bases, and the assets and layout the
    /// start gives them. A panel holds the same whichever stage it runs, its own or the MURI
    /// hub's.
    /// </summary>
    public static class Scenes
    {
        private static readonly Dictionary<string, (Type[] parts, Action<GameObject> fill)> _scenes =
            new Dictionary<string, (Type[] parts, Action<GameObject> fill)>
        {
            ["MuriHubTaskModePanel"] = (new[]
            {
                typeof(MuriHub.MuriHubTaskControllerViewElements), typeof(MuriHub.MuriHubTaskViewElements),
                typeof(MuriHub.MuriHubStimulusViewElements), typeof(MuriHub.MuriHubResponseViewElements),
            }, FillMuriHub),
            ["NewMuriHubTaskModePanel"] = (new[]
            {
                typeof(NewMuriHub.MuriHubTaskControllerViewElements), typeof(NewMuriHub.MuriHubTaskViewElements),
                typeof(NewMuriHub.MuriHubStimulusViewElements), typeof(NewMuriHub.MuriHubResponseViewElements),
            }, FillNewMuriHub),
            ["DmccAxCptTaskModePanel"] = (new[]
            {
                typeof(DmccAxCpt.DmccAxCptTaskControllerViewElements), typeof(DmccAxCpt.DmccAxCptTaskViewElements),
                typeof(DmccAxCpt.DmccAxCptStimulusViewElements), typeof(DmccAxCpt.DmccAxCptResponseViewElements),
            }, FillDmccAxCpt),
            ["NewDmccAxCptTaskModePanel"] = (new[]
            {
                typeof(NewDmccAxCpt.DmccAxCptTaskControllerViewElements), typeof(NewDmccAxCpt.DmccAxCptTaskViewElements),
                typeof(NewDmccAxCpt.DmccAxCptStimulusViewElements), typeof(NewDmccAxCpt.DmccAxCptResponseViewElements),
            }, FillNewDmccAxCpt),
            ["EFMatComparisonTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["MagnitudeComparisonTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["NumericalStroopTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["EFMatCongruencyTaskModePanel"] = (Type.EmptyTypes, FillEFMatCongruency),
            ["EFMatCountermandingTaskModePanel"] = (new[] { typeof(EFMatCountermanding.EFMatCountermandingTaskControllerViewElements) }, FillEFMatCongruency),
        };

        /// <summary>
        /// The cues and probes of the MURI hub's data file, and the labels of its response types.
        /// </summary>
        private static readonly (string cue, Color color)[] HubCues = { ("red", Color.red), ("blue", Color.blue) };
        private static readonly string[] HubProbes = { "scene1", "face1", "face2" };
        private static readonly (string type, string label)[] HubLabels = { ("NA", "NA"), ("non_match", "Non-match"), ("match", "Match") };

        /// <summary>
        /// Makes the panel as a scene object, with its serialized fields filled, holding what the
        /// scene holds for it or for the nearest panel it derives from.
        /// </summary>
        public static MonoBehaviour Create(Type panel)
        {
            Type held = panel;
            while (held != null && !_scenes.ContainsKey(held.Name))
            {
                held = held.BaseType;
            }
            var scene = held == null ? (Type.EmptyTypes, _ => { }) : _scenes[held.Name];
            var created = (MonoBehaviour)SceneObjects.Create(panel, null, scene.parts);
            scene.fill(created.gameObject);
            return created;
        }

        private static void FillMuriHub(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<MuriHub.MuriHubTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<MuriHub.MuriHubStimulusSet>();
            stimuli.responseTypes = new MuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new MuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new MuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new MuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("MuriHub"));
        }

        private static void FillNewMuriHub(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewMuriHub.MuriHubTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewMuriHub.MuriHubStimulusSet>();
            stimuli.responseTypes = new NewMuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new NewMuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new NewMuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new NewMuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("MuriHub"));
        }

        /// <summary>
        /// The AX-CPT's stimulus set, which holds nothing the task reads, and its data files,
        /// which the new AX-CPT reads as well.
        /// </summary>
        private static void FillDmccAxCpt(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<DmccAxCpt.DmccAxCptTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<DmccAxCpt.DmccAxCptStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccAxCpt"));
        }

        private static void FillNewDmccAxCpt(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewDmccAxCpt.DmccAxCptTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<NewDmccAxCpt.DmccAxCptStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccAxCpt"));
        }

        /// <summary>
        /// The view elements of the comparison tasks, where the comparison panels name their bases.
        /// </summary>
        private static Type[] EFMatComparisonParts => new[]
        {
            typeof(EFMatMagnitude.EFMatMagnitudeStimulusViewElements), typeof(EFMatMagnitude.EFMatMagnitudeResponseViewElements),
            typeof(EFMatMagnitude.EFMatMagnitudeTutorialViewElements),
        };

        /// <summary>
        /// The comparison's items and tutorial: its sequence acts out choosing the larger of two
        /// number sets; the confirm button named apart from the items' buttons.
        /// </summary>
        private static void FillEFMatComparison(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatComparison.EFMatComparisonTaskControllerViewElements>(true);
            elements.responseViewElements.button.name = "confirmButton";
            AddSequence(elements.tutorialViewElements, Event("numberset-1"), new ZENTANOR.TKeyframeSequenceNode { duration = 1 },
                Event("press-left"), Event("numberset-2"), new ZENTANOR.TKeyframeSequenceNode { duration = 1 }, Event("press-right"));
            EFMatLayout(scene, elements, "outline", "outlineA", "outlineB");
        }

        private static void FillEFMatCongruency(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatCongruency.EFMatCongruencyTaskControllerViewElements>(true);
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            EFMatLayout(scene, elements);
        }

        private static ZENTANOR.TKeyframeSequenceEventNode Event(string name) => new ZENTANOR.TKeyframeSequenceEventNode { eventName = name };

        private static void AddSequence(EFMatTutorialViewElements tutorial, params ZENTANOR.TKeyframeSequenceNode[] nodes)
        {
            var sequence = new GameObject("sequence").AddComponent<ZENTANOR.TKeyframeSequence>();
            sequence.transform.SetParent(tutorial.transform, false);
            sequence.nodes.AddRange(nodes);
            tutorial.sequences.Add(sequence);
        }

        private static readonly string[] ShownByTheirViews =
        {
            "taskViewElements", "remedialSplashViewElements", "stimulusViewElements", "responseViewElements",
            "practiceFeedbackElements", "tutorialViewElements",
        };

        /// <summary>
        /// An EFMat panel's layout: the parts of each view element inside its container; hidden
        /// until a view shows them, the containers of the views and the named objects; and the
        /// SkinProvider the panels look for, whose EFMat skin holds the panel's view elements.
        /// </summary>
        private static void EFMatLayout(GameObject scene, Component viewElements, params string[] hidden)
        {
            foreach (MonoBehaviour elements in scene.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (elements.GetType().GetField("container")?.GetValue(elements) is Transform container)
                {
                    foreach (Transform part in Enumerable.Range(0, elements.transform.childCount).Select(elements.transform.GetChild).ToList())
                    {
                        if (part != container)
                        {
                            part.SetParent(container, false);
                        }
                    }
                }
            }
            foreach (Transform part in scene.GetComponentsInChildren<Transform>(true))
            {
                if (hidden.Contains(part.name) || part.name == "container" && ShownByTheirViews.Contains(part.parent.name))
                {
                    part.gameObject.SetActive(false);
                }
            }
            var skin = SceneObjects.Create<SkinEFMat>("SkinProvider");
            skin.controllerViewElements = viewElements.gameObject;
            skin.gameObject.AddComponent<Skin.SkinProvider>();
            skin.transform.SetParent(scene.transform, false);
        }

        /// <summary>
        /// The hub's cue colours and probe images (blank, named after their files), and each answer
        /// button inside its item's container with its label on it.
        /// </summary>
        private static void FillHub(GameObject scene, IDictionary<string, Color> cueColors, IDictionary<string, Sprite> probes)
        {
            Array.ForEach(HubCues, c => cueColors.Add(c.cue, c.color));
            Array.ForEach(HubProbes, p => probes.Add(p, new Sprite { name = p }));
            foreach (GeneralTaskResponseViewElements item in scene.GetComponentsInChildren<GeneralTaskResponseViewElements>(true))
            {
                item.button.transform.SetParent(item.container, false);
                item.buttonLabel.transform.SetParent(item.button.transform, false);
            }
        }
    }
}
