/*
 * Loads every sprite at the atlas path chosen by AtlasPathProvider once, when the class is first
 * used, then looks icons up by name, logging an error and returning null on a miss.
 */
using UnityEngine;

public class ResourcesManager
{
    private static Sprite[] iconsAtlas;

    static ResourcesManager()
    {
        iconsAtlas = Resources.LoadAll<Sprite>(AtlasPathProvider.GetIconsAtlasPath());
    }

    public static Sprite GetIcon(string name)
    {
        if (iconsAtlas == null)
        {
            Debug.LogError("[ResourcesManager] Icon Atlas not found");
            return null;
        }

        // Linear scan where the first exact name match wins, so duplicate sprite names resolve to
        // the earliest one in the loaded array.
        for (int i = 0; i < iconsAtlas.Length; i++)
        {
            if (iconsAtlas[i].name == name)
            {
                return iconsAtlas[i];
            }
        }

        Debug.LogError("[ResourcesManager] Ico not found " + name);
        return null;
    }
}
