/*
 * Callback type that receives one loaded Unity object and returns nothing.
 */
using System;
using UnityEngine;
public delegate void LoadComplete(UnityEngine.Object asset);
