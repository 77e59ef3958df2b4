/*
 * Describes the editable settings of a Squared Stroop Task stage as a parameter object.
 * Class-level display attributes give each field its key, label, default and range. Each property
 * carries a DisplayInputField attribute repeating one of those keys, which ties the stored value
 * to its field. The dropdown fields name their option providers, GetPosition and GetFontType, by
 * string. Algorithm and TimeConstraint are instead picked from fixed lists of concrete types.
 * Beyond returning these options and label texts, the class holds values only.
 */
namespace Stimuli{
using BGC.IO.Undo;
using JALVOTIA;
using System.Collections.Generic;
using System;
using BGC.Parameters;
using Algorithm.ItemSelector;
using Algorithm.AlgorithmTimeConstraints;


using UnityEngine;
using UnityEngine.UI;
using LeanGUIShapes;
using LeTai.Asset.TranslucentImage;
using TMPro;

// The first argument of every display attribute is a key that a property's DisplayInputField
// repeats, so renaming a key in one place means renaming it in the other. Numeric entries give
// default, minimum and maximum. For example, boxHeight defaults to 200 and cannot go below 10,
// while the other doubles may reach 0. ITIDuration and TrialTimeoutTime are in seconds, defaulting
// to 0 and 10.
[PropertyChoiceTitle("Squared Stroop Task", "VelveTorTask")]
[PropertyChoiceInfo("Squared Stroop Task")]
[StringFieldDisplay("StageLabel", "Stage Label", "Squared Stroop Task")]
[BoolDisplay("UseCompressed", "Use Compressed", false)]
[EnumDropdownDisplay("Response1Position", "Response 1 Position", 0, "GetPosition")]
[EnumDropdownDisplay("StimulusPosition", "Stimulus Position", 1, "GetPosition")]
[EnumDropdownDisplay("Response2Position", "Response 2 Position", 2, "GetPosition")]
[DoubleFieldDisplay("Scale", "Scale", 1, 0, double.MaxValue)]
[DoubleFieldDisplay("ItemSpacing", "ItemSpacing", 50, 0, double.MaxValue)]
[DoubleFieldDisplay("RowSpacing", "RowSpacing", 50, 0, double.MaxValue)]
[DoubleFieldDisplay("RowSpacing2", "RowSpacing2", 50, 0, double.MaxValue)]
[DoubleFieldDisplay("boxHeight", "boxHeight", 200, 10, double.MaxValue)]
[DoubleFieldDisplay("boxMargin", "boxMargin", 80, 0, double.MaxValue)]
[EnumDropdownDisplay("Font", "Font", 0, "GetFontType")]
[BoolDisplay("TaskOnly", "Task Only", false)]
[BoolDisplay("EnableTutorial", "EnableTutorial", true)]
[BoolDisplay("EnablePractice", "EnablePractice", true)]
[BoolDisplay("EnableRemedial", "EnableRemedial", true)]
[StringFieldDisplay("DatasetId", "Dataset Id", "default")]
[StringFieldDisplay("TrialJsonFile", "Trial Json File", "")]
[DoubleFieldDisplay("ITIDuration", "ITI Duration", 0, 0, double.MaxValue,"s")]
[DoubleFieldDisplay("TrialTimeoutTime", "Trial Timeout Time", 10, 0, double.MaxValue,"s")]
[BoolDisplay("UsingKeyboardInputs", "Using Keyboard Inputs", false)]
[StringFieldDisplay("KeyboardInputs", "Keyboard Inputs", "")]
[BoolDisplay("UsingKeyboardTextLabels", "Using Keyboard Text Labels", false)]
[StringFieldDisplay("Trials", "Trials", "")]
[StringFieldDisplay("PracticeTrials", "Practice Trials", "")]
[BoolDisplay("UseTrialCount", "Use Trial Count", false)]
[IntFieldDisplay("TrialCount", "Trial Count", 0)]

public class VelveTorTaskStageInfo : GeneralBatteryStageInfo, JALVOTIA.ISquaredStageInfo {
    public override string DisplayStageTypeText => "Squared Stroop Task";
    // Both the display text and the name follow the user-set StageLabel, which defaults to Squared
    // Stroop Task. The stage type text stays fixed.
    public override string DisplayText => StageLabel;
    public override string DisplayName => StageLabel;

    [DisplayInputField("DatasetId")] public string DatasetId { get; set; }
    [DisplayInputField("TrialJsonFile")] public string TrialJsonFile { get; set; }
    [DisplayInputField("TaskOnly")] public bool TaskOnly { get; set; }
    [DisplayInputField("EnableTutorial")]  public bool EnableTutorial {get;set;}
    [DisplayInputField("EnablePractice")]  public bool EnablePractice {get;set;}
    [DisplayInputField("EnableRemedial")]  public bool EnableRemedial {get;set;}
    [DisplayInputField("ITIDuration")] public double ITIDuration {get;set;}
    [DisplayInputField("TrialTimeoutTime")] public double TrialTimeoutTime {get;set;}

    [DisplayInputField("UsingKeyboardInputs")] public bool UsingKeyboardInputs { get; set; }
    [DisplayInputField("KeyboardInputs")] public string KeyboardInputs { get; set; }
    [DisplayInputField("UsingKeyboardTextLabels")] public bool UsingKeyboardTextLabels { get; set; }

    [DisplayInputField("Trials")] public string Trials { get; set; }
    [DisplayInputField("PracticeTrials")] public string PracticeTrials { get; set; }

    // TrialCount defaults to 0 and is paired with the UseTrialCount switch, which also defaults to
    // off.
    [DisplayInputField("UseTrialCount")] public bool UseTrialCount { get; set; }
    [DisplayInputField("TrialCount")] public int TrialCount { get; set; }

    // Offers five item selector types. This property and TimeConstraint have no DisplayInputField
    // key and are set by choosing one of the listed types.
    [AppendSelectionAttribute(new Type[] {
        typeof(RandomWithoutReplacementItemSelector),typeof(RandomWithReplacementItemSelector),
        typeof(InOrderItemSelector),typeof(ReverseOrderItemSelector),typeof(PingPongItemSelector)})]
    public Algorithm.ItemSelector.IItemSelector Algorithm {get;set;}

    [AppendSelectionAttribute(new Type[] {
        typeof(AlgorithmNoTimeConstraint), typeof(AlgorithmMaxTimeConstraint)})]
    public Algorithm.AlgorithmTimeConstraints.IAlgorithimTimeConstraints TimeConstraint{get;set;}


    // The settings from here through Font are layout values, with positions and font typed by
    // SquaredCompressedConfig enums. The three position dropdowns default to 0, 1 and 2:
    // Response1Position, StimulusPosition, then Response2Position.
    [DisplayInputField("UseCompressed")]
    public bool UseCompressed { get; set; }
    [DisplayInputField("Response1Position")]
    public JALVOTIA.SquaredCompressedConfig.Position Response1Position { get; set; }
    [DisplayInputField("Response2Position")]
    public JALVOTIA.SquaredCompressedConfig.Position Response2Position { get; set; }
    [DisplayInputField("StimulusPosition")]
    public JALVOTIA.SquaredCompressedConfig.Position StimulusPosition { get; set; }
    [DisplayInputField("Scale")]
    public double Scale { get; set; }
    [DisplayInputField("ItemSpacing")]
    public double ItemSpacing { get; set; }
    [DisplayInputField("RowSpacing")]
    public double RowSpacing { get; set; }
    [DisplayInputField("RowSpacing2")]
    public double RowSpacing2 { get; set; }
    [DisplayInputField("boxHeight")]
    public double boxHeight { get; set; }
    [DisplayInputField("boxMargin")]
    public double boxMargin { get; set; }
    [DisplayInputField("Font")]
    public JALVOTIA.SquaredCompressedConfig.FontType Font { get; set; }
    // Supplies the Font dropdown options, named by string in its attribute. The stored values are
    // the plain integers 0 and 1, so they must line up with the numeric values of FontType.
    public static List<ValueNamePair> GetFontType() {
        return new List<ValueNamePair>() {
                new ValueNamePair(0, "Proportional"),
                new ValueNamePair(1, "Monospaced"),
                };
    }
    // Supplies the options for all three position dropdowns. Each entry casts a Position member to
    // int, so the stored number follows the enum's own value and pairs it with its label.
    public static List<ValueNamePair> GetPosition() {
        return new List<ValueNamePair>() {
                new ValueNamePair((int)SquaredCompressedConfig.Position.Top, "Top"),
                new ValueNamePair((int)SquaredCompressedConfig.Position.Middle, "Middle"),
                new ValueNamePair((int)SquaredCompressedConfig.Position.Bottom, "Bottom"),
                };
    }
}

}//end namespace Stimuli
