/*
 * Class exposing a CreateSnapshots method that takes no arguments and returns nothing.
 */
using UnityEngine;

public class RunTimeMeshAnimCreator
{
    public void CreateSnapshots()
    {
    }
}
