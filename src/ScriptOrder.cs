/*
 * Attribute that carries one integer order value for whatever code reads it.
 */
using UnityEngine;
using System;

public class ScriptOrder : System.Attribute
{
    public int order;
    public ScriptOrder(int order)
    {
        this.order = order;
    }
}
