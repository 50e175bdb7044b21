// Stand-in for SupersonicPlacement
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupersonicPlacement
{

}
