using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// Faces are keyed by their asset name. Family names only group faces and are never keys.
/// </summary>
[CreateAssetMenu(menuName = "Font Sets/Font Library")]
public class FontLibrary : ScriptableObject
{
    [SerializeField]
    private TMP_FontAsset defaultFontAsset;
    [SerializeField]
    private List<FontFamily> fontFamilies = new List<FontFamily>();

    /// <summary>
    /// Built from fontFamilies on the first lookup and dropped by OnValidate, so inspector edits
    /// take effect on the next call.
    /// </summary>
    private Dictionary<string, TMP_FontAsset> _lookup;

    /// <summary>
    /// Attempt to return the font with the specified name (key). If it is not found, 
    /// returns the default font asset. 
    /// </summary>
    /// <param name="key">The name of the fontface this function tries to find and return</param>
    /// <returns></returns>
    public TMP_FontAsset Lookup(string key)
    {
        if (_lookup == null) BuildLookup();
        // A key with no matching face, including a family name, gets defaultFontAsset. A null key
        // throws from the dictionary.
        return _lookup.TryGetValue(key, out var asset) ? asset : defaultFontAsset;
    }

    /// <summary>
    /// Attempt to return the font with the specified name (key). Returns false if it does not.
    /// </summary>
    /// <param name="key"></param>
    /// <param name="font">TMPro.TMP_FontAsset</param>
    /// <returns></returns>
    public bool TryLookup(string key, out TMP_FontAsset font)
    {
        // Unlike Lookup, there is no default here: a miss returns false and leaves font null.
        if (_lookup == null) BuildLookup();
        return _lookup.TryGetValue(key, out font);
    }

    /// <summary>
    /// Returns a List<string> where the family names are inserted as members, followed by the names of the individual fontfaces in the family.
    /// </summary>
    /// <returns></returns>
    public List<string> GetFontAndFamilyList()
    {
        // Family names and face names share one flat list. Only the face entries can be used as
        // exact keys for Lookup.
        var returnList = new List<string>();
        foreach (var family in fontFamilies)
        {
            if (family != null)
            {
                returnList.Add(family.familyName);
                foreach (var fontFace in family.faces)
                {
                    if (fontFace == null) continue;
                    returnList.Add(fontFace.name);
                }
            }
        }
        return returnList;
    }

    // -------------------- Helpers --------------------
    private void BuildLookup()
    {
        _lookup = new Dictionary<string, TMP_FontAsset>();

        foreach (var family in fontFamilies)
        {
            if (family == null) continue;
            foreach (var face in family.faces)
            {
                if (face == null) continue;
                // When two faces share a name, the one listed later wins.
                _lookup[face.name] = face;
            }
        }
    }

    private void OnValidate()
    {
        _lookup = null;           // rebuild next time
    }
}
