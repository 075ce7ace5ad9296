// The host program's GameMain scene, built in code.
using UnityEngine;

static partial class Program
{
    static void GameMain()
    {
    }
}
