/*
 * An asset that groups TextMeshPro font faces under a family name, created from the Font Sets
 * menu.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

[CreateAssetMenu(menuName = "Font Sets/Font Family")]
public class FontFamily : ScriptableObject
{
    public string familyName;
    public List<TMP_FontAsset> faces = new List<TMP_FontAsset>();
}
