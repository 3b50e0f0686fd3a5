/*
 * Erases every PlayerPrefs key and value; each public method makes the same single DeleteAll call,
 * so any of them has the same effect.
 */
using UnityEngine;
public class DeleteSave : MonoBehaviour
{
  /// <summary>
  /// Adds a Delete Save entry to this component's Inspector context menu for use in the editor.
  /// </summary>
  [ContextMenu("Delete Save")]
  public void DeleteAllSave()
  {
    PlayerPrefs.DeleteAll();
  }
  public void ClearSavedPrefs()
  {
    PlayerPrefs.DeleteAll();
  }
  public void ClearPlayerPrefs()
  {
    PlayerPrefs.DeleteAll();
  }
  public void ResetSaveData()
  {
    PlayerPrefs.DeleteAll();
  }
  public void WipeSaveData()
  {
    PlayerPrefs.DeleteAll();
  }
  public void EraseAllSaves()
  {
    PlayerPrefs.DeleteAll();
  }
  public void DeletePlayerData()
  {
    PlayerPrefs.DeleteAll();
  }
  public void ClearAllSaveData()
  {
    PlayerPrefs.DeleteAll();
  }
  public void RemoveAllPrefs()
  {
    PlayerPrefs.DeleteAll();
  }
  public void PurgeSaveData()
  {
    PlayerPrefs.DeleteAll();
  }
}
