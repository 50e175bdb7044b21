// Stand-in for tk2dSprite
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : tk2dBaseSprite
{

}
