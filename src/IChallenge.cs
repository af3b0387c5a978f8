/*
 * Contract for a challenge: quit with a victory flag, restart, or pass.
 */
using UnityEngine;

public interface IChallenge
{
    void Quit(bool isVictory);
    void Restart();

    void Pass();
}
