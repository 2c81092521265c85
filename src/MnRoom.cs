/*
 * Declares no members of its own beyond its Singleton base.
 */
using UnityEngine;

public class MnRoom : Singleton<MnRoom>
{
}
