/*
 * Turns comma- or newline-separated integer text into a list and throws on the first token that is
 * not an integer. A separate exception type carries a message plus an optional corrective-action
 * string.
 */
using System;
using System.Collections.Generic;

public class ParsingException : System.Exception
{
    public string correctiveAction;

    public ParsingException(string message, string correctiveAction = "") : base(message)
    {
        this.correctiveAction = correctiveAction;
    }
}

internal static class ParsingUtility
{
    public static List<int> ParseIntList(string input)
    {
        var intList = new List<int>();
        // Empty pieces are dropped, so "1,,2\n" gives [1, 2] and empty input gives an empty list.
        // A piece that is only spaces survives the split, trims to empty and then fails to parse.
        var valueStrings = input.Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);

        foreach (var valueString in valueStrings)
        {
            var trimmedString = valueString.Trim();

            if (int.TryParse(trimmedString, out var intValue))
            {
                intList.Add(intValue);
            }
            else
            {
                throw new Exception($"Failed to parse integer: {trimmedString}");
            }
        }

        return intList;
    }
}
