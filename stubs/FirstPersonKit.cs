// Stand-ins for the first-person kit the game was built on, which can't be had here: its behaviours,
// holding just the fields that the game sets. They move, shoot and hurt nothing.
using UnityEngine;

public class FPSPlayer : MonoBehaviour { public bool zoomed, invulnerable; }
public class FPSRigidBodyWalker : MonoBehaviour { public bool IsAutoSprint; }
public class SmoothMouseLook : MonoBehaviour { public float rotationX; }
public class CameraControl : MonoBehaviour { public bool IsPlayerRotate, thirdPersonActive; }
public class WeaponBehavior : MonoBehaviour { public bool haveWeapon; }
public class AI : MonoBehaviour { }
public class CharacterDamage : MonoBehaviour { }
public class NPCAttack : MonoBehaviour { }
