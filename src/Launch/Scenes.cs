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
            ["EFMatComparisonTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["MagnitudeComparisonTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["NumericalStroopTaskModePanel"] = (EFMatComparisonParts, FillEFMatComparison),
            ["EFMatCongruencyTaskModePanel"] = (Type.EmptyTypes, FillEFMatCongruency),
            ["EFMatCountermandingTaskModePanel"] = (new[] { typeof(EFMatCountermanding.EFMatCountermandingTaskControllerViewElements) }, FillEFMatCongruency),
            ["DmccSternbergTaskModePanel"] = (new[]
            {
                typeof(DmccSternberg.DmccSternbergTaskControllerViewElements),
                typeof(DmccSternberg.DmccSternbergStimulusItemViewElements), typeof(DmccSternberg.DmccSternbergResponseViewElements),
            }, FillDmccSternberg),
            ["NewDmccSternbergTaskModePanel"] = (new[]
            {
                typeof(NewDmccSternberg.DmccSternbergTaskControllerViewElements),
                typeof(NewDmccSternberg.DmccSternbergStimulusItemViewElements), typeof(NewDmccSternberg.DmccSternbergResponseViewElements),
            }, FillNewDmccSternberg),
            ["ModalDialog"] = (Type.EmptyTypes, FillModalDialog),
            ["PodCalibrationPanel"] = (Type.EmptyTypes, FillPodCalibrationPanel),
            ["SoundVerificationPanel"] = (Type.EmptyTypes, FillSoundVerificationPanel),
            ["LevelManager"] = (Type.EmptyTypes, RunnerScene.Fill),
            ["XRPsysBaseBootstrapper"] = (new[] { typeof(XRPsys.XRPsysBaseTaskControllerViewElements) }, FillXRPsys),
            ["XRPsysAcuityTaskBootstrapper"] = (new[] { typeof(XRPsysAcuity.XRPsysAcuityTaskControllerViewElements) }, FillXRPsys),
            ["XRPsysCSFTaskBootstrapper"] = (new[] { typeof(XRPsysCSF.XRPsysCSFTaskControllerViewElements) }, FillXRPsys),
            ["XRPsysFixationStabilityTaskBootstrapper"] = (new[] { typeof(XRPsysFixationStability.XRPsysFixationStabilityTaskControllerViewElements) }, FillXRPsys),
            ["XRPsysGlobalMotionTaskBootstrapper"] = (new[] { typeof(XRPsysGlobalMotion.XRPsysGlobalMotionTaskControllerViewElements) }, FillXRPsys),
            ["ChegssTaskModePanel"] = (new[]
            {
                typeof(Chegss.ChegssTaskControllerViewElements), typeof(Chegss.ChegssTaskViewElements),
                typeof(Chegss.ChegssStimulusViewElements), typeof(Chegss.ChegssResponseViewElements),
            }, FillChegss),
            ["MatchToSampleTaskModePanel"] = (new[]
            {
                typeof(MatchToSample.MatchToSampleTaskControllerViewElements), typeof(MatchToSample.MatchToSampleTaskViewElements),
                typeof(MatchToSample.MatchToSampleStimulusViewElements), typeof(MatchToSample.MatchToSampleResponseViewElements),
            }, FillMatchToSample),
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
            ["EFMatFluencyTaskModePanel"] = (new[]
            {
                typeof(EFMatFluency.EFMatFluencyStimulusEquationViewElements), typeof(EFMatFluency.EFMatFluencyResponseViewElements),
            }, FillEFMatFluency),
            ["EFMatPasatTaskModePanel"] = (Type.EmptyTypes, FillEFMatPasat),
            ["EFMatRuleSwitchTaskModePanel"] = (new[] { typeof(EFMatRuleSwitch.EFMatRuleSwitchStimViewElements) }, FillEFMatRuleSwitch),
            ["CoreSpanTaskModePanel"] = (new[] { typeof(CoreSpan.CoreSpanTaskControllerViewElements) }, FillCoreSpan),
            ["RecollectSpanGamifiedTaskBootstrapper"] = (new[] { typeof(RecollectSpan.RecollectSpanTaskControllerViewElements) }, FillCoreSpan),
            ["CoreNBackTaskModePanel"] = (new[] { typeof(CoreNBack.CoreNBackTaskControllerViewElements) }, FillCoreNBack),
            ["RecollectNBackGamifiedTaskBootstrapper"] = (new[] { typeof(CoreNBack.CoreNBackTaskControllerViewElements) }, FillCoreNBack),
            ["EFMatNumberLineTaskModePanel"] = (Type.EmptyTypes, FillEFMatNumberLine),
            ["NumberLineTaskModePanel"] = (Type.EmptyTypes, FillNumberLine),
            ["EFMatCorsiTaskModePanel"] = (Type.EmptyTypes, FillEFMatCorsi),
            ["EFMatCorsiDistractorTaskModePanel"] = (new[] { typeof(EFMatCorsiDistractor.EFMatCorsiDistractorTaskControllerViewElements) }, FillEFMatCorsiDistractor),
            ["EFMatCancellationBootstrapper"] = (new[] { typeof(EFMatCancellation.EFMatCancellationTaskControllerViewElements) }, FillEFMatCancellation),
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
            ["NewMNReadTaskBootstrapper"] = (new[] { typeof(NewMNRead.NewMNReadTaskControllerViewElements), typeof(NewMNRead.NewMNReadTaskModePanel) }, FillNewMNRead),
            ["SOMListeningTaskBootstrapper"] = (new[] { typeof(SOM.Listening.SOMListeningTaskControllerViewElements), typeof(SOM.Game.StageManager) }, FillSom),
            ["MARTTaskBootstrapper"] = (new[] { typeof(SOM.MART.MARTTaskControllerViewElements), typeof(SOM.Game.StageManager) }, FillSom),
            ["SMETTaskBootstrapper"] = (new[] { typeof(SOM.SMET.SMETTaskControllerViewElements), typeof(SOM.Game.StageManager) }, FillSom),
            ["SkinningTaskBootstrapper"] = (new[] { typeof(SkinningTask.SkinningTaskControllerViewElements) }, FillSkinningTask),
            ["CoreKnowledgeBuilderTaskModePanel"] = (Type.EmptyTypes, FillCoreKnowledgeBuilder),
            ["SpanManager"] = (Type.EmptyTypes, FillPopzSpan),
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
            elements.stimulusSets.Add(HubStimuli<MuriHub.MuriHubStimulusSet>(scene));
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("MuriHub"));
        }

        private static void FillNewMuriHub(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewMuriHub.MuriHubTaskControllerViewElements>(true);
            elements.stimulusSets.Add(NewHubStimuli<NewMuriHub.MuriHubStimulusSet>(scene));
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
            elements.stimulusSets.Add(HubStimuli<Back2.Back2StimulusSet>(scene));
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("Back2"));
        }

        private static void FillNewBack2(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewBack2.Back2TaskControllerViewElements>(true);
            elements.stimulusSets.Add(NewHubStimuli<NewBack2.Back2StimulusSet>(scene));
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("Back2"));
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
            "practiceFeedbackElements", "tutorialViewElements", "practiceIntroViewElements",
        };

        /// <summary>
        /// An EFMat panel's layout: the parts of each view element inside its container; hidden
        /// until a view shows them, the containers of the views and the named objects; and the
        /// SkinProvider the panels look for, whose EFMat skin, and the WIRCS and ADHD skins under it,
        /// each with its camera, hold the panel's view elements.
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
            var wircs = SceneObjects.Create<SkinWIRCS>();
            wircs.controllerViewElements = viewElements.gameObject;
            wircs.transform.SetParent(skin.transform, false);
            var adhd = SceneObjects.Create<SkinADHD>();
            adhd.controllerViewElements = viewElements.gameObject;
            adhd.transform.SetParent(skin.transform, false);
        }

        /// <summary>
        /// The Sternberg's stimulus set, which holds nothing the task reads, and its data files,
        /// which the new Sternberg reads as well; the words' label inside the stimulus container,
        /// and each answer button inside its item's container, with its label on it.
        /// </summary>
        private static void FillDmccSternberg(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<DmccSternberg.DmccSternbergTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<DmccSternberg.DmccSternbergStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccSternberg"));
            var stimulus = scene.GetComponentInChildren<DmccSternberg.DmccSternbergStimulusItemViewElements>(true);
            stimulus.label.transform.SetParent(stimulus.container, false);
            foreach (GeneralTaskResponseViewElements item in scene.GetComponentsInChildren<GeneralTaskResponseViewElements>(true))
            {
                item.button.transform.SetParent(item.container, false);
                item.buttonLabel.transform.SetParent(item.button.transform, false);
            }
        }

        /// <summary>
        /// The new Sternberg's buttons inside the response container, hidden until the first
        /// probe, each with its labels on it.
        /// </summary>
        private static void FillNewDmccSternberg(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewDmccSternberg.DmccSternbergTaskControllerViewElements>(true);
            elements.stimulusSets.Add(ScriptableObject.CreateInstance<NewDmccSternberg.DmccSternbergStimulusSet>());
            elements.datasetSourceAssetSet.datasets.AddRange(Resources.LoadAll<TextAsset>("DmccSternberg"));
            var stimulus = scene.GetComponentInChildren<NewDmccSternberg.DmccSternbergStimulusItemViewElements>(true);
            stimulus.label.transform.SetParent(stimulus.container, false);
            var response = scene.GetComponentInChildren<NewDmccSternberg.DmccSternbergResponseViewElements>(true);
            foreach (NewMuri.MuriButton button in new[] { response.buttonA, response.buttonB })
            {
                button.transform.SetParent(response.container, false);
                button.labelText.transform.SetParent(button.transform, false);
                button.keyLabelText.transform.SetParent(button.transform, false);
            }
            response.container.gameObject.SetActive(false);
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
        /// A hub stimulus set (the hub's own, or one that derives from it) with the hub's response
        /// labels, cue colours and probes, the latter two also given to the scene by FillHub.
        /// </summary>
        private static T HubStimuli<T>(GameObject scene) where T : MuriHub.MuriHubStimulusSet
        {
            var stimuli = ScriptableObject.CreateInstance<T>();
            stimuli.responseTypes = new MuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new MuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new MuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new MuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            return stimuli;
        }

        /// <summary>
        /// The same for the new hub's stimulus sets.
        /// </summary>
        private static T NewHubStimuli<T>(GameObject scene) where T : NewMuriHub.MuriHubStimulusSet
        {
            var stimuli = ScriptableObject.CreateInstance<T>();
            stimuli.responseTypes = new NewMuriHub.MuriHubStimulusSet.KeyedResponseTypes();
            stimuli.cueColors = new NewMuriHub.MuriHubStimulusSet.KeyedColors();
            stimuli.probes = new NewMuriHub.MuriHubStimulusSet.KeyedProbes();
            Array.ForEach(HubLabels, l => stimuli.responseTypes.Add(l.type, new NewMuriHub.MuriHubStimulusSet.KeyedResponse { label = l.label }));
            FillHub(scene, stimuli.cueColors, stimuli.probes);
            return stimuli;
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
        /// The modal dialog's buttons, each with its label on it.
        /// </summary>
        private static void FillModalDialog(GameObject scene)
        {
            Array.ForEach(scene.GetComponentsInChildren<Button>(true), b => Label(b.transform, ""));
        }

        /// <summary>
        /// The Pod calibration screen: each input, and each text the screen shows or hides, on a
        /// row of its own; the button texts and labels on their buttons; the microphone's
        /// calibration types; and the settings menu it opens its views on, with the calibration
        /// view as its window.
        /// </summary>
        private static void FillPodCalibrationPanel(GameObject scene)
        {
            Rows(scene.transform, "slmChannelDropdown", "ipInputField", "userNameInputField", "passwordInputField", "calibrationChannelText",
                "micCalibrationInputField", "micCalibrationTypeDropdown", "calibrationErrorInputField", "calibrationFileDropdown",
                "calibrationCompareFileDropdown", "calibrationErrorText", "comparisonErrorText", "validationErrorText");
            scene.transform.Find("continueButtonText").SetParent(scene.transform.Find("continueButton"), false);
            scene.transform.Find("cancelButtonText").SetParent(scene.transform.Find("cancelButton"), false);
            Array.ForEach(new[] { ("micCalibrateButton", "Mic Calibrate"), ("viewCalibrationButton", "View"), ("viewComparisonButton", "View"), ("viewValidationButton", "View") },
                b => Label(scene.transform.Find(b.Item1), b.Item2));
            scene.GetComponentsInChildren<Dropdown>(true).First(d => d.name == "micCalibrationTypeDropdown").AddOptions(new List<string> { "Average", "Maximum" });
            var menu = SceneObjects.Create<BGC.Settings.MenuManager>();
            var window = SceneObjects.Create<Pod.ViewPodCalibrationPanel>();
            window.transform.SetParent(menu.transform, false);
            window.gameObject.SetActive(false);
            typeof(BGC.Settings.MenuManager).GetField("windows", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(menu, new List<GameObject> { window.gameObject });
            scene.GetComponent<PodCalibrationPanel>().Initialize(menu);
        }

        /// <summary>
        /// The sound verification screen: the calibration's source, its limits and the oscillator's
        /// adjustment on rows of their own; labels on the buttons; the please-wait panel hidden.
        /// The panel hid itself as the adjustment's parent as it woke: it shows again, the
        /// adjustment's row hidden.
        /// </summary>
        private static void FillSoundVerificationPanel(GameObject scene)
        {
            Rows(scene.transform, "calibrationSourceText", "recommendedLimitText", "oscillatorFrequencyAdjustementField");
            scene.transform.Find("pureToneCeilingText").SetParent(scene.transform.Find("recommendedLimitTextRow"), false);
            Array.ForEach(new[] { ("playButton", ""), ("saveCalibrationButton", "Save"), ("clearCalibrationButton", "") },
                b => Label(scene.transform.Find(b.Item1), b.Item2));
            scene.transform.Find("pleaseWaitPanel").gameObject.SetActive(false);
            scene.SetActive(true);
            scene.transform.Find("oscillatorFrequencyAdjustementFieldRow").gameObject.SetActive(false);
        }

        /// <summary>
        /// Each named child of the screen moved onto a row of its own, named after it.
        /// </summary>
        private static void Rows(Transform screen, params string[] names)
        {
            foreach (string name in names)
            {
                Transform row = new GameObject(name + "Row").transform;
                row.SetParent(screen, false);
                screen.Find(name).SetParent(row, false);
            }
        }

        private static void Label(Transform button, string text)
        {
            Text label = new GameObject("label").AddComponent<Text>();
            label.transform.SetParent(button, false);
            label.text = text;
        }

        /// <summary>
        /// Where an XRPsys task's trials wait for a fixation: its eye tracker in mouse mode, the
        /// pointer standing for the gaze (the input script's mouse action moves it), shared with
        /// the fixation tracker, whose target is a box 5 units ahead of the camera, in line with
        /// the pointer at 0,0.
        /// </summary>
        private static void FillXRPsys(GameObject scene)
        {
            var tracking = scene.GetComponentInChildren<XRPsys.XRPsysEyeTrackingTaskViewElements>(true);
            if (tracking == null)
            {
                return;
            }
            EyeFixationTracker tracker = tracking.eyeFixationTracker;
            UnityEngine.Object.DestroyImmediate(tracker.eyeTracker.gameObject);
            tracker.eyeTracker = tracking.eyeTrackerProxy;
            tracking.eyeTrackerProxy.SetDebugMode(true);
            tracker.fixationTarget.AddComponent<Collider>();
            tracker.fixationTarget.transform.position = new Vector3(0f, 0f, 5f);
        }

        /// <summary>
        /// The listening task's words, the pictures and the spoken words of its data file, named
        /// alike, and its background noise.
        /// </summary>
        private static readonly string[] ChegssWords = { "cat", "hat", "bat", "dog", "log", "frog", "sun", "bun" };

        /// <summary>
        /// The listening task's dataset source asset: its data file, the words' pictures and the
        /// words' and the noise's clips (blank, one second, named after their files); in the
        /// stimulus view's container, its cue and four pictures in its image container; four
        /// choice buttons, hidden until a trial shows them.
        /// </summary>
        private static void FillChegss(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<Chegss.ChegssTaskControllerViewElements>(true);
            elements.datasetSourceAsset.trials = Resources.Load<TextAsset>("Chegss/default");
            elements.datasetSourceAsset.images.AddRange(ChegssWords.Select(w => new Sprite { name = w }));
            elements.datasetSourceAsset.clips.AddRange(ChegssWords.Append("babble").Select(w => AudioClip.Create(w, 44100, 1, 44100, false)));
            var stimulus = scene.GetComponentInChildren<Chegss.ChegssStimulusViewElements>(true);
            stimulus.images = Enumerable.Range(1, 4).Select(i => new GameObject("image" + i).AddComponent<Image>()).ToArray();
            Array.ForEach(stimulus.images, image => image.transform.SetParent(stimulus.imageContainer, false));
            stimulus.imageContainer.SetParent(stimulus.container, false);
            stimulus.stim.transform.SetParent(stimulus.container, false);
            var responses = scene.GetComponentInChildren<Chegss.ChegssResponseViewElements>(true);
            AddStroopButtons(responses.container, responses.responses);
            responses.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// The match-to-sample's dataset source asset: its data file and the shapes' pictures
        /// (blank, named after their files); two sample pictures in the stimulus view's container
        /// and four choice buttons, each hidden until a trial shows it.
        /// </summary>
        private static void FillMatchToSample(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<MatchToSample.MatchToSampleTaskControllerViewElements>(true);
            elements.datasetSourceAsset.trials = Resources.Load<TextAsset>("MatchToSample/default");
            elements.datasetSourceAsset.images.AddRange(new[] { "circle", "square", "triangle", "star", "heart" }.Select(s => new Sprite { name = s }));
            var stimulus = scene.GetComponentInChildren<MatchToSample.MatchToSampleStimulusViewElements>(true);
            stimulus.samples = Enumerable.Range(1, 2).Select(i => new GameObject("sample" + i).AddComponent<Image>()).ToArray();
            Array.ForEach(stimulus.samples, sample => sample.transform.SetParent(stimulus.container, false));
            stimulus.container.gameObject.SetActive(false);
            var responses = scene.GetComponentInChildren<MatchToSample.MatchToSampleResponseViewElements>(true);
            AddStroopButtons(responses.container, responses.responses);
            responses.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// The fluency screen: the number pads' digit keys, digit0 to digit9, each with its label on
        /// its button; the tutorial's sequence, and the mock trial's, whose events show its
        /// bubbles; the practice marks hidden until a feedback shows one.
        /// </summary>
        private static void FillEFMatFluency(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatFluency.EFMatFluencyTaskControllerViewElements>(true);
            foreach (var pad in new[] { elements.taskViewElements.responseViewElements, elements.mockTrialViewElements.responseViewElements })
            {
                pad.button.gameObject.SetActive(false);
                pad.deleteButton.label.text = "Delete";
                pad.goButton.label.text = "Go";
                for (int i = 0; i <= 9; i++)
                {
                    var key = SceneObjects.Create<EFMatFluency.EFMatFluencyResponseItemViewElements>("digit" + i);
                    key.transform.SetParent(pad.transform, false);
                    pad.numberButtons.Add(key);
                }
                foreach (var key in pad.GetComponentsInChildren<EFMatFluency.EFMatFluencyResponseItemViewElements>(true))
                {
                    key.label.transform.SetParent(key.button.transform, false);
                }
            }
            elements.taskViewElements.stimulusViewElements.equationViewElements.equalsSymbol.label.text = "=";
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            AddMockTrialSequence(elements.mockTrialActivityViewElements, elements.mockTrialViewElements, "nfo-sum1", "nfo-answer1", "nfo-fix", "nfo-submit");
            EFMatLayout(scene, elements, EFMatMockTrialHidden);
        }

        /// <summary>
        /// The PASAT screen: the answer buttons, sum2 to sum18 (the sums they show by default), and
        /// the mock trial's, mock6 to mock9, each with its label on its button; the tutorial's
        /// sequence, and the mock trial's, which picks its first sum.
        /// </summary>
        private static void FillEFMatPasat(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatPasat.EFMatPasatTaskControllerViewElements>(true);
            var pads = new[] { (elements.responseViewElements, "sum", 2, 17), (elements.mockTrialViewElements.responseViewElements, "mock", 6, 4) };
            foreach (var (pad, name, first, count) in pads)
            {
                pad.button.gameObject.SetActive(false);
                for (int i = first; i < first + count; i++)
                {
                    var button = SceneObjects.Create<EFMatPasat.EFMatPasatResponseItemViewElements>(name + i);
                    button.transform.SetParent(pad.transform, false);
                    button.label.transform.SetParent(button.button.transform, false);
                    button.button.gameObject.SetActive(false);
                    pad.buttons.Add(button);
                }
            }
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            AddMockTrialSequence(elements.mockTrialActivityViewElements, elements.mockTrialViewElements, "stims-1", "nfo-add1", "nfo-sum1", "select-0", "nfo-answer1");
            EFMatLayout(scene, elements, EFMatMockTrialHidden);
            Array.ForEach(pads, pad => pad.Item1.container.gameObject.SetActive(true));
        }

        /// <summary>
        /// The rule-switch screen: the tutorial's sequence, and the mock trial's, which sorts a
        /// blue circle by its shape, then by its colour, between a blue square and a red circle
        /// (its buttons only shown, not tapped).
        /// </summary>
        private static void FillEFMatRuleSwitch(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatRuleSwitch.EFMatRuleSwitchTaskControllerViewElements>(true);
            EFMat.EFMatCongruencyStimulusSet shapes = elements.mockTrialViewElements.stimulusSet;
            (shapes.colorA, shapes.colorB) = (Color.blue, Color.red);
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            AddMockTrialSequence(elements.mockTrialActivityViewElements, elements.mockTrialViewElements,
                "stims-1", "nfo-help1", "press-right", "stims-2", "nfo-help2", "highlight-target", "press-left");
            EFMatLayout(scene, elements, EFMatMockTrialHidden);
            elements.mockTrialViewElements.stimulusViewElements.container.gameObject.SetActive(true);
            EFMatRuleSwitch.EFMatRuleSwitchResponseViewElements mockCards = elements.mockTrialViewElements.responseViewElements;
            mockCards.container.gameObject.SetActive(true);
            mockCards.leftButton.interactable = mockCards.rightButton.interactable = false;
        }

        /// <summary>
        /// The objects of the EFMat fluency, PASAT and rule-switch screens that their views show.
        /// </summary>
        private static readonly string[] EFMatMockTrialHidden = { "correct", "incorrect", "correctEmoji", "incorrectEmoji", "bubble" };

        /// <summary>
        /// A mock trial's sequence: its events, a second apart; its info screen, the mock trial and
        /// its activity view hidden until the activity shows them.
        /// </summary>
        private static void AddMockTrialSequence(EFMat.MockTrialActivityViewElements activity, EFMat.EFMatMockTrialViewElements mockTrial, params string[] events)
        {
            AddSequence(activity, events.SelectMany(e => new[] { Event(e), new ZENTANOR.TKeyframeSequenceNode { duration = 1 } }).ToArray());
            activity.infoViewElements.doneButton.transform.SetParent(activity.infoViewElements.container, false);
            activity.infoViewElements.container.gameObject.SetActive(false);
            activity.container.gameObject.SetActive(false);
            mockTrial.container.gameObject.SetActive(false);
        }

        /// <summary>
        /// The span task's letter-number keyboard, made as its prefab is, in the response view: a
        /// pad of number keys and one of letter keys (named after their glyphs, one for each of
        /// the stimulus set's), each with its backspace and done keys; and the EFMat layout.
        /// </summary>
        private static void FillCoreSpan(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<CoreSpan.CoreSpanTaskControllerViewElements>(true);
            var keyboardObject = new GameObject("keyboard");
            keyboardObject.SetActive(false);
            keyboardObject.AddComponent<CanvasGroup>();
            keyboardObject.AddComponent<Animator>();
            var keyboard = keyboardObject.AddComponent<CoreSpanLetterNumberKeyboard>();
            SceneObjects.Fill(keyboard, 1);
            Transform Part(string name) => keyboardObject.transform.Find(name);
            foreach (string pad in new[] { "letter", "number" })
            {
                Part(pad + "sBackspaceKey").SetParent(Part(pad + "Pad"), false);
                Part(pad + "sDoneKey").SetParent(Part(pad + "Pad"), false);
            }
            var keys = (elements.stimulusSet.numbers + elements.stimulusSet.letters).Select(glyph =>
            {
                var key = new GameObject(glyph.ToString());
                key.transform.SetParent(Part(char.IsDigit(glyph) ? "numberPad" : "letterPad"), false);
                var made = key.AddComponent<CoreSpanLetterNumberKey>();
                typeof(CoreSpanLetterNumberKey).GetField("keyGlyph", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(made, glyph);
                return made;
            }).ToArray();
            typeof(CoreSpanLetterNumberKeyboard).GetField("keys", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(keyboard, keys);
            keyboardObject.transform.SetParent(elements.responseViewElements.container, false);
            keyboardObject.SetActive(true);
            EFMatLayout(scene, elements);
        }

        /// <summary>
        /// The n-back's pictures (blank, named after their set and number: eight of each set its
        /// stimulus types name) and the EFMat layout, its feedback marks hidden.
        /// </summary>
        private static void FillCoreNBack(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<CoreNBack.CoreNBackTaskControllerViewElements>(true);
            foreach (string set in new[] { "example", "animals", "cars", "circles" })
            {
                elements.stimuli.AddRange(Enumerable.Range(1, 8).Select(i => new Sprite { name = set + i }));
            }
            EFMatLayout(scene, elements, "feedbackCorrect", "feedbackIncorrect");
        }

        /// <summary>
        /// The number line task: its line 800 wide from x 100 at y 300, the drag area on it (named
        /// numberLine); the
        /// marks and the submit button hidden until the view shows them; a one-second tutorial.
        /// </summary>
        private static void FillEFMatNumberLine(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatNumberLine.EFMatNumberLineTaskControllerViewElements>(true);
            EFMatNumberLine.EFMatNumberLineResponseViewElements response = elements.taskViewElements.responseViewElements;
            response.line.sizeDelta = new Vector2(800, 20);
            response.line.localPosition = new Vector3(500, 300, 0);
            response.dragArea.name = "numberLine";
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            EFMatLayout(scene, elements, "selectedMark", "correctMark", "submitButton");
        }

        /// <summary>
        /// The standalone number line in its canvas: the line 800 wide from x 100 at y 300 (its
        /// pivot at 0, as its engine takes it), its border around it, the stack of cards at x 500,
        /// y 100; the card and mark prefabs hidden; the line's engine the one its controller starts.
        /// </summary>
        private static void FillNumberLine(GameObject scene)
        {
            scene.AddComponent<Canvas>();
            NumberLineEngine engine = scene.GetComponentInChildren<NumberLineControllerViewElements>(true).tempTaskEngine;
            NumberLine line = scene.GetComponentInChildren<NumberLine>(true);
            FieldInfo lineEngine = typeof(NumberLine).GetField("engine", BindingFlags.Instance | BindingFlags.NonPublic);
            UnityEngine.Object.DestroyImmediate(((NumberLineEngine)lineEngine.GetValue(line)).gameObject);
            lineEngine.SetValue(line, engine);
            RectTransform rect = line.gameObject.AddComponent<RectTransform>();
            rect.sizeDelta = new Vector2(800, 20);
            rect.pivot = new Vector2(0, 0.5f);
            rect.localPosition = new Vector3(100, 300, 0);
            RectTransform border = (RectTransform)line.transform.Find("imageBorderRT");
            border.sizeDelta = new Vector2(800, 60);
            border.localPosition = new Vector3(400, 0, 0);
            Prefab(line.transform.Find("mark").GetComponent<NumberLineMark>());
            NumberLineCardStack stack = scene.GetComponentInChildren<NumberLineCardStack>(true);
            stack.transform.localPosition = new Vector3(500, 100, 0);
            Prefab(stack.transform.Find("CardPrefab").GetComponent<NumberLineCard>());
        }

        /// <summary>
        /// A prefab below a scene object, filled as deep as one and hidden.
        /// </summary>
        private static void Prefab(Component prefab)
        {
            SceneObjects.Fill(prefab, SceneObjects.Depth);
            prefab.gameObject.SetActive(false);
        }

        private static void FillEFMatCorsi(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatCorsi.EFMatCorsiTaskControllerViewElements>(true);
            CorsiBoard(elements);
            EFMatLayout(scene, elements, "dragArea");
        }

        /// <summary>
        /// The congruency task's scene, with the block-tapping one's board in it.
        /// </summary>
        private static void FillEFMatCorsiDistractor(GameObject scene)
        {
            CorsiBoard(scene.GetComponentInChildren<EFMatCorsi.EFMatCorsiTaskControllerViewElements>(true));
            FillEFMatCongruency(scene);
            scene.GetComponentsInChildren<EFMat.EFMatDragArea>(true).Single().gameObject.SetActive(false);
        }

        /// <summary>
        /// The block-tapping board: blocks block0 to block8 (an image and a button each, 100 by
        /// 100) in rows of three from x 300, y 200, 150 apart; the gopher stimulus set, its blocks
        /// holes and a lit block a gopher; a one-second tutorial; the practice's intro, only its
        /// continue button.
        /// </summary>
        private static void CorsiBoard(EFMatCorsi.EFMatCorsiTaskControllerViewElements elements)
        {
            for (int i = 0; i < 9; i++)
            {
                var block = new GameObject("block" + i).AddComponent<RectTransform>();
                block.SetParent(elements.stimulusViewElements.transform, false);
                block.localPosition = new Vector3(300 + 150 * (i % 3), 200 + 150 * (i / 3), 0);
                elements.stimulusViewElements.blocks.Add(block.gameObject.AddComponent<Image>());
                elements.responseViewElements.blocks.Add(block.gameObject.AddComponent<Button>());
            }
            var stimuli = ScriptableObject.CreateInstance<EFMatCorsi.EFMatCorsiStimulusSet>();
            stimuli.block = new Sprite { name = "hole" };
            stimuli.highlightedBlock = new Sprite { name = "gopher" };
            elements.stimulusSets.Add(stimuli);
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
        }

        /// <summary>
        /// The cancellation task: a row of six animal buttons, item0 to item5, each with its
        /// outline; the animals' images (blank, named after them); the instructions' text above
        /// their ready button; a short tap sound; a one-second tutorial; the row and the
        /// instructions hidden until shown.
        /// </summary>
        private static void FillEFMatCancellation(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<EFMatCancellation.EFMatCancellationTaskControllerViewElements>(true);
            for (int i = 0; i < 6; i++)
            {
                Button item = new GameObject("item" + i).AddComponent<Button>();
                item.transform.SetParent(elements.row, false);
                Image outline = new GameObject("outline").AddComponent<Image>();
                outline.transform.SetParent(item.transform, false);
                elements.items.Add(item);
                elements.outlines.Add(outline);
            }
            elements.animals.AddRange(new[] { "dog", "cat", "rabbit", "bird" }.Select(a => new Sprite { name = a }));
            elements.feedbackAudio.clip = AudioClip.Create("tap", 4410, 1, 44100, false);
            AddSequence(elements.tutorialViewElements, new ZENTANOR.TKeyframeSequenceNode { duration = 1 });
            EFMatLayout(scene, elements);
            elements.instructionsText.transform.SetParent(elements.instructions.container, false);
            elements.row.gameObject.SetActive(false);
            elements.instructions.container.gameObject.SetActive(false);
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

        /// <summary>
        /// The reading screen's buttons, each with its label on it.
        /// </summary>
        private static void FillNewMNRead(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<NewMNRead.NewMNReadTaskControllerViewElements>(true);
            Label(elements.continueButton.transform, "Continue");
            Label(elements.doneButton.transform, "Done");
        }

        /// <summary>
        /// The SOM stage scene: a stage for each genre of the tracks' bundles, with the band whose
        /// instruments play the tracks that the SOM data's buttons name (drums, bass, keys, lead),
        /// on a blank ground; the response button's, timeline marker's and token's prefabs out of
        /// the screen (their copies show), the button's with its label; the continue button's
        /// label.
        /// </summary>
        private static void FillSom(GameObject scene)
        {
            var stage = scene.GetComponentInChildren<SOM.Game.StageManager>(true);
            var genres = (SOM.Game.GenreStageConfigSet)typeof(SOM.Game.StageManager)
                .GetField("genreStageConfigSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(stage);
            foreach (string genre in Stimuli.SOMDownloadableAssetBundle.BundleNames.Skip(1).Select(Stimuli.SOMDownloadableAssetBundle.BundleNameToGenreCode))
            {
                genres.configs.Add(new SOM.Game.GenreStageConfig
                {
                    genre = genre,
                    groundImage = new Sprite { name = genre },
                    instruments = new[] { ("drums", "drummer"), ("bass", "bassist"), ("keys", "keyboardist"), ("lead", "singer") }
                        .Select((t, i) => new SOM.Game.StageInstrumentConfig { trackId = t.Item1, instrumentKey = t.Item2, trackIndex = i }).ToList()
                });
            }
            Transform prefabs = new GameObject("prefabs").transform;
            prefabs.SetParent(stage.transform, false);
            prefabs.gameObject.SetActive(false);
            foreach (Transform prefab in scene.GetComponentsInChildren<Transform>(true).Where(t => t.name == "buttonPrefab" || t.name == "markerPrefab" || t.name == "tokenPrefab").ToList())
            {
                prefab.SetParent(prefabs, false);
            }
            Label(prefabs.Find("buttonPrefab"), "");
            Label(scene.GetComponentInChildren<SOM.Core.SomTaskControllerViewElements>(true).continueButton.transform, "");
        }

        /// <summary>
        /// The skinning screen's choices, three buttons named after skins, hidden with the prompt
        /// and the feedback marks until the trial shows them.
        /// </summary>
        private static void FillSkinningTask(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<SkinningTask.SkinningTaskControllerViewElements>(true);
            foreach (string skin in new[] { "Default", "EFMat", "ADHD" })
            {
                var choice = SceneObjects.Create<Button>(skin);
                choice.transform.SetParent(elements.transform, false);
                elements.choices.Add(choice);
            }
            elements.choices.ForEach(choice => choice.gameObject.SetActive(false));
            elements.prompt.gameObject.SetActive(false);
        }

        /// <summary>
        /// The Knowledge Builder's four answer buttons (answer1 to answer4), each with its label,
        /// and the EFMat layout, where the question, answers, feedback and message screen are
        /// hidden until the task shows them.
        /// </summary>
        private static void FillCoreKnowledgeBuilder(GameObject scene)
        {
            var elements = scene.GetComponentInChildren<CoreKnowledgeBuilder.CoreKnowledgeBuilderTaskControllerViewElements>(true);
            for (int i = 1; i <= 4; i++)
            {
                var answer = SceneObjects.Create<Button>("answer" + i);
                SceneObjects.Create<Text>("label").transform.SetParent(answer.transform, false);
                answer.transform.SetParent(elements.transform, false);
                elements.answers.Add(answer);
            }
            EFMatLayout(scene, elements, "question", "answer1", "answer2", "answer3", "answer4", "feedback", "message", "continueButton");
        }

        /// <summary>
        /// The Popz span game on an easy level of six places (three trials): its prefabs (the
        /// projector, the response set, the lightning and nine stimuli, span1 to span9) out of
        /// sight; the player, the camera five ahead of it with the stop zone, the sounds (blank),
        /// music and level indicator; the popups hidden. Nothing in the product's code starts
        /// the game, so the scene begins it at the default timing, its first patterns two long,
        /// and tells when it is over.
        /// </summary>
        private static void FillPopzSpan(GameObject scene)
        {
            var game = scene.GetComponent<DorbeDex.Popz.Span.New.SpanManager>();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            T Part<T>(string name) => (T)typeof(DorbeDex.Popz.Span.New.SpanManager).GetField(name, flags).GetValue(game);
            var prefabs = new GameObject("prefabs");
            prefabs.transform.SetParent(scene.transform, false);
            prefabs.SetActive(false);
            foreach (string prefab in new[] { "spanProjector", "responseObject", "lightningEffect" })
            {
                Part<Component>(prefab).transform.SetParent(prefabs.transform, false);
            }
            var projector = Part<DorbeDex.Popz.Span.Scene.SpanProjector>("spanProjector");
            Array.ForEach(new[] { projector.happyImage, projector.sadImage, projector.textImage, projector.staticNoise, projector.staticMask, projector.projectionMask, projector.Complex.gameObject },
                part => part.SetActive(false));
            foreach (int number in Enumerable.Range(1, 9))
            {
                var stimulus = SceneObjects.Create<DorbeDex.Popz.Span.NewSpanObject>("span" + number);
                stimulus.StimNumber = number;
                stimulus.gameObject.AddComponent<BoxCollider2D>();
                stimulus.transform.SetParent(prefabs.transform, false);
                Part<DorbeDex.Popz.Span.SpanStimulusSet>("stimSet").stimuli.Add(stimulus);
            }
            Part<DorbeDex.Popz.Span.Scene.SpanSceneDifficultyController>("spanSceneDifficultyController").levels.Add(new DorbeDex.Popz.Span.Scene.SpanLevel
            {
                difficulty = DorbeDex.Popz.DifficultyClass.Easy,
                stimPositions = { 10f, 20f, 30f, 40f, 50f, 60f }
            });
            SceneObjects.Create<DorbeDex.Popz.Scene.Player>("player");
            var camera = SceneObjects.Create<DorbeDex.Popz.Scene.PopzCamera>("camera");
            camera.transform.position = new Vector3(5f, 0f, 0f);
            Part<Component>("stopZone").transform.SetParent(camera.transform, false);
            SceneObjects.Create<DorbeDex.Popz.Audio.SoundAssetProvider>("sounds");
            SceneObjects.Create<DorbeDex.Popz.Audio.MusicManager>("music");
            SceneObjects.Create<DorbeDex.Popz.UI.ProgressIndicator>("progress");
            Part<Component>("levelBox").gameObject.SetActive(false);
            Part<Component>("greetingBox").gameObject.SetActive(false);
            game.SpanTiming = new DorbeDex.Popz.Span.SpanTiming();
            game.OutOfProjectors += () => Debug.Log($"The span game is over at level {DorbeDex.Popz.UI.ProgressIndicator.CurrentLevel}.");
            game.Initialize(DorbeDex.Popz.DifficultyClass.Easy, 2);
        }
    }
}
