/*
 * Holds scene name constants; GAMEPLAY and MAINSCENE both name "Level 1".
 */
using UnityEngine;

public class SceneNames : MonoBehaviour {

    public const string MENU = "GameUI";
    public const string LEVELSELECTION = "LevelSelectionPage";
    public const string GAMEPLAY = "Level 1";

    public const string MAINSCENE = "Level 1";
}
