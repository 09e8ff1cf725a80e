/*
 * Declares the calls an implementer receives at game moments such as pause, completion, failure,
 * screen buttons, loading and exit.
 */
using UnityEngine;

public interface AdsPlacement 
{
    void OnGamePause();
    void OnGameComplete();
    void OnGameFail();
    void OnMoreGames();
    void OnSettings();

    void OnReplayButton();
    void OnMainMenuButton();
    void OnNextButton();
    void OnLoadingGameplay();
    void OnExit();

}
