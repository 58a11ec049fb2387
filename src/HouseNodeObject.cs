/*
 * Declares a node object subclass that inherits every behavior unchanged from UnitNodeObject.
 */
using Spine;

public class HouseNodeObject : UnitNodeObject
{
}
