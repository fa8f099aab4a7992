/*
 * Adds nothing to SetScore_IND: the same child-text filling, under its own component type.
 */
using UnityEngine;

public class SetScore_INT : SetScore_IND 
{
}
