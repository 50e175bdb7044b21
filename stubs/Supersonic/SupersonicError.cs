// Stand-in for SupersonicError
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupersonicError
{

}
