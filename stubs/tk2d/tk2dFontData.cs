// Stand-in for tk2dFontData
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dFontData : MonoBehaviour
{

}
