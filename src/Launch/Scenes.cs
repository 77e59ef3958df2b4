using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TaskPattern;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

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
            ["ImageKeyboard"] = (Type.EmptyTypes, FillImageKeyboard),
            ["LetterKeyboard"] = (Type.EmptyTypes, FillLetterKeyboard),
            ["DalbeViaTaskModePanel"] = (new[]
            {
                typeof(DalbeVia.DalbeViaTaskControllerViewElements), typeof(DalbeVia.DalbeViaTaskViewElements),
                typeof(DalbeVia.DalbeViaStimulusViewElements), typeof(DalbeVia.DalbeViaResponseViewElements),
            }, FillDalbeVia),
            ["LanneVoTaskModePanel"] = (new[]
            {
                typeof(LanneVo.LanneVoTaskControllerViewElements), typeof(LanneVo.LanneVoTaskViewElements),
                typeof(LanneVo.LanneVoStimulusViewElements), typeof(LanneVo.LanneVoResponseViewElements),
            }, FillLanneVo),
            ["NewLanneVoTaskModePanel"] = (new[]
            {
                typeof(NewLanneVo.LanneVoTaskControllerViewElements), typeof(NewLanneVo.LanneVoTaskViewElements),
                typeof(NewLanneVo.LanneVoStimulusViewElements), typeof(NewLanneVo.LanneVoResponseViewElements),
            }, FillNewLanneVo),
            ["DmccStroopTaskModePanel"] = (new[]
            {
                typeof(DmccStroop.DmccStroopTaskControllerViewElements), typeof(DmccStroop.DmccStroopStimulusViewElements),
                typeof(DmccStroop.DmccStroopResponseViewElements),
            }, FillDmccStroop),
            ["NewDmccStroopTaskModePanel"] = (new[]
            {
                typeof(NewDmccStroop.DmccStroopTaskControllerViewElements), typeof(NewDmccStroop.DmccStroopStimulusViewElements),
                typeof(NewDmccStroop.DmccStroopResponseViewElements),
            }, FillNewDmccStroop),
            ["GoNoGoTaskBootstrapper"] = (new[] { typeof(GoNoGo.GoNoGoTaskControllerViewElements) }, FillGoNoGo),
            ["PolyRulesTaskBootstrapper"] = (new[] { typeof(PolyRules.PolyRulesTaskControllerViewElements) }, FillPolyRules),
            ["Back2TaskModePanel"] = (new[]
            {
                typeof(Back2.Back2TaskControllerViewElements), typeof(MuriHub.MuriHubTaskViewElements),
                typeof(MuriHub.MuriHubStimulusViewElements), typeof(MuriHub.MuriHubResponseViewElements),
            }, FillBack2),
            ["NewBack2TaskModePanel"] = (new[]
            {
                typeof(NewBack2.Back2TaskControllerViewElements), typeof(NewMuriHub.MuriHubTaskViewElements),
                typeof(NewMuriHub.MuriHubStimulusViewElements), typeof(NewMuriHub.MuriHubResponseViewElements),
            }, FillNewBack2),
            ["VelveTorTaskModePanel"] = (new[]
            {
                typeof(VelveTor.VelveTorTaskControllerViewElements), typeof(VelveTor.VelveTorTaskViewElements),
                typeof(VelveTor.VelveTorStimulusViewElements), typeof(VelveTor.VelveTorResponseViewElements),
            }, FillVelveTor),
            ["NewVelveTorTaskModePanel"] = (new[]
            {
                typeof(NewVelveTor.VelveTorTaskControllerViewElements), typeof(NewVelveTor.VelveTorTaskViewElements),
                typeof(NewVelveTor.VelveTorStimulusViewElements), typeof(NewVelveTor.VelveTorResponseViewElements),
            }, FillNewVelveTor),
            ["SelneZoTaskModePanel"] = (new[]
            {
                typeof(SelneZo.SelneZoTaskControllerViewElements), typeof(SelneZo.SelneZoTaskViewElements),
                typeof(SelneZo.SelneZoStimulusViewElements), typeof(SelneZo.SelneZoResponseViewElements),
            }, FillSelneZo),
            ["NewSelneZoTaskModePanel"] = (new[]
            {
                typeof(NewSelneZo.SelneZoTaskControllerViewElements), typeof(NewSelneZo.SelneZoTaskViewElements),
                typeof(NewSelneZo.SelneZoStimulusViewElements), typeof(NewSelneZo.SelneZoResponseViewElements),
            }, FillNewSelneZo),
        };

        /// <summary>
        /// The cues and probes of the MURI hub's data file, and the labels of its response types.
        /// </summary>
        private static readonly (string cue, Color color)[] HubCues = { ("red", Color.red), ("blue", Color.blue) };
        private static readonly string[] HubProbes = { "scene1", "face1", "face2" };
        private static readonly (string type, string label)[] HubLabels = { ("NA", "NA"), ("non_match", "Non-match"), ("match", "Match") };

        /// <summary>
        /// The left and right stimuli of the Simon task's data file.
        /// </summary>
        private static readonly string[] SimonStimuli = { "red", "blue" };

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
        /// The flanker's arrow images (blank, named after their characters) and its data files.
        /// </summary>
        private static void FillDalbeVia(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<DalbeVia.DalbeViaTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<DalbeVia.DalbeViaStimulusSet>();
            stimuli.arrows.AddRange(new[] { "<", ">" }.Select(a => new Sprite { name = a }));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DalbeVia"));
        }

        /// <summary>
        /// The Simon task's stimulus images (blank, named as its data file names them) and its
        /// data files, which the new Simon task reads as well.
        /// </summary>
        private static void FillLanneVo(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<LanneVo.LanneVoTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<LanneVo.LanneVoStimulusSet>();
            stimuli.stimuli.AddRange(SimonStimuli.Select(s => new Sprite { name = s }));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("LanneVo"));
        }

        private static void FillNewLanneVo(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewLanneVo.LanneVoTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewLanneVo.LanneVoStimulusSet>();
            stimuli.stimuli.AddRange(SimonStimuli.Select(s => new Sprite { name = s }));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("LanneVo"));
        }

        /// <summary>
        /// The go/no-go's data files, and its remedial splash: hidden, with its ready button on it.
        /// </summary>
        private static void FillGoNoGo(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<GoNoGo.GoNoGoTaskControllerViewElements>(true);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("GoNoGo"));
            EFMat.EFMatRemedialSplashViewElements splash = elements.taskViewElements.remedialSplashViewElements;
            splash.readyButton.transform.SetParent(splash.container, false);
            splash.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// The PolyRules data files, the feedback's fading, and the intro's texts and start button
        /// on the intro; the stimulus shows from the first trial on.
        /// </summary>
        private static void FillPolyRules(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<PolyRules.PolyRulesTaskControllerViewElements>(true);
            elements.dataSourceAsset.datasets.AddRange(Resources.LoadAll<TextAsset>("PolyRules"));
            typeof(PolyRules.PolyRulesTaskFeedbackAnimator).GetField("alphaCurve", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(elements.feedbackAnimator, AnimationCurve.Linear(0f, 1f, 1f, 0f));
            PolyRules.PolyRulesTaskIntroViewElements intro = elements.introViewElements;
            Array.ForEach(new Component[] { intro.text1, intro.text2, intro.startButton }, c => c.transform.SetParent(intro.container, false));
            elements.stimulus.gameObject.SetActive(false);
        }

        /// <summary>
        /// The 2-back's stimulus set, the hub's, and its data files, which the new 2-back reads as
        /// well.
        /// </summary>
        private static void FillBack2(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<Back2.Back2TaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<Back2.Back2StimulusSet>();
            stimuli.responseTypes = new MuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new MuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new MuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new MuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("Back2"));
        }

        private static void FillNewBack2(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewBack2.Back2TaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewBack2.Back2StimulusSet>();
            stimuli.responseTypes = new NewMuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new NewMuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new NewMuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new NewMuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("Back2"));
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

        /// <summary>
        /// The image keyboard's screen: four blank pictures as keys in rows of two, a line that
        /// shows what was entered, and backspace, clear and submit keys; the submitted entries go
        /// to the console. Its screen opens it.
        /// </summary>
        private static void FillImageKeyboard(GameObject scene)
        {
            var keyboard = scene.GetComponent<ImageKeyboard>();
            scene.GetComponentInChildren<UI.ExpandingLayoutGroupRow>(true).gameObject.AddComponent<HorizontalLayoutGroup>();
            Text shown = new GameObject("entered").AddComponent<Text>();
            Image[] pictures = new[] { "sun", "moon", "star", "tree" }.Select(n => new GameObject(n).AddComponent<Image>()).ToArray();
            Array.ForEach(pictures, p => { p.sprite = new Sprite { name = p.name }; p.gameObject.SetActive(false); });
            Action show = () => shown.text = string.Join(" ", keyboard.ImageInput.Select(k => k.KeyFace.sprite.name));
            keyboard.InitializeKeyLayout(2, 2, new Vector2(100, 100), new Vector2(10, 10));
            keyboard.InitializeInputKeys(pictures, show);
            keyboard.InitializeCommandKeys(true, true, true, input => Debug.Log("Submitted: " + shown.text), show, show);
            keyboard.GetInputKeyGameObjects().ForEach(k => k.name = k.GetComponent<ImageInputKey>().KeyFace.sprite.name);
            OpenKeyboard(keyboard);
        }

        /// <summary>
        /// The letter keyboard's screen: four letter keys, each tap written to a line, and a
        /// submit key that the console logs. Its screen opens it.
        /// </summary>
        private static void FillLetterKeyboard(GameObject scene)
        {
            var keyboard = scene.GetComponent<LetterKeyboard>();
            scene.transform.Find("inputKeyPrefab").gameObject.AddComponent<TextMeshProUGUI>();
            Text shown = new GameObject("entered").AddComponent<Text>();
            keyboard.InitializeInputKeys(new[] { "A", "B", "C", "D" }, key => shown.text += ((LetterInputKey)key).KeyFace.text);
            keyboard.InitializeCommandKeys(false, false, true, input => Debug.Log("Submitted: " + shown.text));
            keyboard.GetInputKeyGameObjects().ForEach(k => k.name = k.GetComponent<LetterInputKey>().KeyFace.text);
            OpenKeyboard(keyboard);
        }

        /// <summary>
        /// Leaves the key prefabs out of the screen, names the command keys made from them after
        /// their use, and opens the keyboard.
        /// </summary>
        private static void OpenKeyboard(GenericKeyboard keyboard)
        {
            foreach (string key in new[] { "backspace", "clear", "submit" })
            {
                keyboard.transform.Find(key + "KeyPrefab").gameObject.SetActive(false);
                GameObject made = GameObject.Find(key + "KeyPrefab(Clone)");
                if (made != null)
                {
                    made.name = key;
                }
            }
            keyboard.transform.Find("inputKeyPrefab").gameObject.SetActive(false);
            keyboard.SetOpen(true);
        }

        /// <summary>
        /// The Stroop's stimulus set, which holds nothing the task reads, its data files, and its
        /// colour buttons, hidden until a trial shows them.
        /// </summary>
        private static void FillDmccStroop(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<DmccStroop.DmccStroopTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<DmccStroop.DmccStroopStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccStroop"));
            var responses = scene.GetComponentInChildren<DmccStroop.DmccStroopResponseViewElements>(true);
            AddStroopButtons(responses.container, responses.responses);
            responses.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// The same for the new Stroop, which reads the old one's data files.
        /// </summary>
        private static void FillNewDmccStroop(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewDmccStroop.DmccStroopTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<NewDmccStroop.DmccStroopStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccStroop"));
            var responses = scene.GetComponentInChildren<NewDmccStroop.DmccStroopResponseViewElements>(true);
            AddStroopButtons(responses.container, responses.responses);
            responses.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// Four colour buttons, response1 to response4, one for each colour of the Stroop's data
        /// file, each inside its container with its label on it.
        /// </summary>
        private static void AddStroopButtons(Transform container, List<GeneralTaskResponseViewElements> buttons)
        {
            for (int i = 1; i <= 4; i++)
            {
                var item = SceneObjects.Create<GeneralTaskResponseViewElements>("response" + i);
                item.transform.SetParent(container, false);
                item.button.transform.SetParent(item.container, false);
                item.buttonLabel.transform.SetParent(item.button.transform, false);
                buttons.Add(item);
            }
        }

        /// <summary>
        /// The inks of the squared Stroop's data file.
        /// </summary>
        private static readonly (string name, Color color)[] StroopInks =
            { ("red", Color.red), ("green", Color.green), ("blue", Color.blue), ("yellow", Color.yellow) };

        /// <summary>
        /// The squared Stroop's inks and its data files, which the new squared Stroop reads as well.
        /// </summary>
        private static void FillVelveTor(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<VelveTor.VelveTorTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<VelveTor.VelveTorStimulusSet>();
            Array.ForEach(StroopInks, i => stimuli.inks.Add(i.name, i.color));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("VelveTor"));
        }

        private static void FillNewVelveTor(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewVelveTor.VelveTorTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewVelveTor.VelveTorStimulusSet>();
            Array.ForEach(StroopInks, i => stimuli.inks.Add(i.name, i.color));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("VelveTor"));
        }

        /// <summary>
        /// The shapes of the multi-feature task's data file, named after their features, and the
        /// images of its response items.
        /// </summary>
        private static readonly string[] MultiShapes =
            { "circle-red-up-solid", "square-blue-down-dotted", "circle-blue-up-dotted", "square-red-down-solid" };
        private static readonly string[] MultiImages = { "red", "blue", "circle", "square", "solid", "dotted", "up", "down" };

        /// <summary>
        /// The multi-feature task's shapes and images (blank) and its data files, which the new
        /// multi-feature task reads as well.
        /// </summary>
        private static void FillSelneZo(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<SelneZo.SelneZoTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<SelneZo.SelneZoStimulusSet>();
            stimuli.shapes.AddRange(MultiShapes.Select(s => new Sprite { name = s }));
            stimuli.images.AddRange(MultiImages.Select(i => new Sprite { name = i }));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("SelneZo"));
        }

        private static void FillNewSelneZo(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewSelneZo.SelneZoTaskControllerViewElements>(true);
            var stimuli = ScriptableObject.CreateInstance<NewSelneZo.SelneZoStimulusSet>();
            stimuli.shapes.AddRange(MultiShapes.Select(s => new Sprite { name = s }));
            stimuli.images.AddRange(MultiImages.Select(i => new Sprite { name = i }));
            elements.stimulusSets.Add(stimuli);
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("SelneZo"));
        }
    }
}
