/*
 * Adds nothing to SetScore_IND: the same filling of child texts, under another component type.
 */
using UnityEngine;

public class SetScore_NAT : SetScore_IND 
{
}
