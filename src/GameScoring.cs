/*
 * Records games played and wins per level, and a ScriptableObject asset pairing a challenge name
 * with those level records.
 */
using UnityEngine;

[System.Serializable]
public struct GameLevelInfos
{
    public int gameNumber;
    public int victories;
    public bool validation;

    public void FinishGame(bool victory)
    {
        gameNumber++;

        if (victory)
        {
            victories++;
        }

        // A strict majority is needed: 2 wins of 4 gives 2 > 2.0, false; 3 wins of 5 gives 3 >
        // 2.5, true.
        if (victories > gameNumber / 2.0f)
        {
            validation = true;
        }
        else
        {
            validation = false;
        }
    }
}

[CreateAssetMenu(menuName = "Create Scoring File", fileName = "ScoringFile", order = 51)]
public class GameScoring : ScriptableObject
{
    [SerializeField] private string challengeName;
    [SerializeField] private GameLevelInfos[] gameLevelInfos;

    public string ChallengeName => challengeName;
    public GameLevelInfos[] LevelInfos => gameLevelInfos;
}
