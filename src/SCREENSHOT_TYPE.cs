/*
 * Selects what a screenshot holds: image and text, image only, or text only.
 */
using UnityEngine;
using UnityEditor;
using System.Drawing.Imaging;
using SimpleJSON;
using System.Net.Security;

public enum SCREENSHOT_TYPE{
	IMAGE_AND_TEXT,
	IMAGE_ONLY,
	TEXT_ONLY
}
