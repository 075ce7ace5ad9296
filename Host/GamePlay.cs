// The host program's GamePlay scene, built in code.
using UnityEngine;

static partial class Program
{
    static void GamePlay()
    {
    }
}
