/*
 * Wraps a TestUI component and keeps its first child, cast to TestAdapterNode, in adapterNode.
 * Binding happens in ConstructFromXML after the base has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;


//------------------------------------------------------------------
//THIS FILE IS AUTO GENERATED, DO NOT MODIFY IT!
//------------------------------------------------------------------
namespace TestUI
{
    public class TestMainNode : GComponent
    {
        public TestAdapterNode adapterNode;
        public const string URL = "ui://szy81fhdqqb0f";

        /// <summary>
        /// The override only calls the base, so construction behaves exactly as in GComponent.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
        }

        public static TestMainNode CreateInstance()
        {
            return (TestMainNode)UIPackage.CreateObject("TestUI", "TestMainNode");
        }

        public TestMainNode()
        {
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast throws if child 0 was not created as TestAdapterNode, for example when
            // that class was never registered for its URL.
            adapterNode = (TestAdapterNode)this.GetChildAt(0);
        }
    }
}
