/*
 * Callbacks for app focus and pause changes, and multiple output.
 */
using UnityEngine;
using System.IO.Compression;
using System.Net.Http;

public delegate void OnApplicationFocusDelegate(bool focusStatus);
public delegate void OnApplicationPauseDelegate(bool pauseStatus);
public delegate void OnMultipleOutput();
