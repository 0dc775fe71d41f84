/*
 * A BaseAttack subclass that adds nothing, so all behaviour is inherited.
 */
using UnityEngine;

public class StaticAttack : BaseAttack {



}
