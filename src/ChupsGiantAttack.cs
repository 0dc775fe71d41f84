/*
 * Uses BaseAttack's countdown and block spawning unchanged; it adds nothing.
 */
using UnityEngine;

public class ChupsGiantAttack : BaseAttack {
}
