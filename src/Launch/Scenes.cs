using System;
using System.Collections.Generic;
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
            ["DmccCuedTaskSwitchingTaskModePanel"] = (new[]
            {
                typeof(DmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskControllerViewElements),
                typeof(DmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusViewElements), typeof(DmccCuedTaskSwitching.DmccCuedTaskSwitchingResponseViewElements),
            }, FillDmccCuedTaskSwitching),
            ["NewDmccCuedTaskSwitchingTaskModePanel"] = (new[]
            {
                typeof(NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskControllerViewElements),
                typeof(NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusViewElements), typeof(NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingResponseViewElements),
            }, FillNewDmccCuedTaskSwitching),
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
        /// The cued task switching's cue and probe colours, named as its data files name them, and
        /// its data files.
        /// </summary>
        private static void FillDmccCuedTaskSwitching(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<DmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<DmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusSet>();
            stimuli.colors = new DmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusSet.KeyedColors { { "blue", Color.blue }, { "red", Color.red } };
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccCuedTaskSwitching"));
        }

        private static void FillNewDmccCuedTaskSwitching(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusSet>();
            stimuli.colors = new NewDmccCuedTaskSwitching.DmccCuedTaskSwitchingStimulusSet.KeyedColors { { "blue", Color.blue }, { "red", Color.red } };
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccCuedTaskSwitching"));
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
