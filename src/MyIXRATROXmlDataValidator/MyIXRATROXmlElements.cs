/*
 * Loads an XML document once and flattens the elements below its root into two arrays: elements
 * that contain child elements, and leaf elements with their text values. Each array is sized by a
 * counting pass over doc.Descendants() and then filled by a second pass in the same document
 * order, so array positions follow document order. Load failures do not throw; they are reported
 * through IsFileLoadable, and doc is only usable by the listing methods when that is true.
 */
using System;
using System.Text;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Linq;

namespace MyIXRATROXmlDataValidator
{
    public class MyIXRATROXmlElements
    {
        private string xmlFileName;
        private string rootName;
        private XElement doc;
        private bool isXmlFile;
        /// <summary>
        /// Count of elements that have child elements. Only ElementsWithChild writes it, so
        /// NumOfDocChildren reads 0 until that method has run.
        /// </summary>
        private int numCh;
        private StringBuilder eleNames = new StringBuilder();

        public MyIXRATROXmlElements(string XMLFileName)
        {
            // A null name falls back to the relative path XmlData/anyTest.xml.
            if (XMLFileName != null) xmlFileName = XMLFileName;
            else xmlFileName = "XmlData/anyTest.xml";
            try
            {
                // If Load throws, the catch below leaves doc null and isXmlFile false.
                doc = XElement.Load(xmlFileName);
                // A document counts as loadable only when its root has at least one child element.
                // A root with only text, or an empty root, is rejected even though doc stays set.
                if (!doc.IsEmpty && doc.HasElements)
                {
                    rootName = doc.Name.ToString();
                    isXmlFile = true;
                }
                else
                {
                    isXmlFile = false;
                }
            }
            catch (Exception e) { isXmlFile = false; Console.WriteLine(e.Message); }
        }//end of MyIXRATROXmlElements()

        public ElementsWithChildren[] ElementsWithChild(string elementName)
        {
            IEnumerable<XElement> ele = doc.Descendants();
            // Counting first gives an array of exact size. The loop below fills one slot per
            // element with children, in the same order the count visited them, so index never
            // passes the last slot.
            numCh = numOfChWithChildren();
            ElementsWithChildren[] eWithCh = new ElementsWithChildren[numCh];
            int index = 0;

            foreach (XElement e in ele)
            {
                if (e.HasElements)
                {
                    // Descendants excludes the root, so Parent is never null here. The level is
                    // the ancestor count minus one: a direct child of the root has one ancestor
                    // and gets level 0, and a grandchild gets 1. numOfNodes counts only direct
                    // child elements.
                    eWithCh[index] = new ElementsWithChildren()
                    {
                        lvlOfElement = Enumerable.Count(e.Ancestors()) - 1,
                        nameOfElement = e.Name.ToString(),
                        nameOfParent = e.Parent.Name.ToString(),
                        numOfNodes = Enumerable.Count(e.Elements())
                    };
                    index++;
                }
            }
            return eWithCh;
        }//end of ElementsWithChild()

        public ElementsWithNoChildren[] ElementsWithNoChild(string eleName)
        {
            IEnumerable<XElement> ele = doc.Descendants();
            // Leaves are elements with no child elements, including ones that hold text and ones
            // with no content at all.
            int num2 = numOfChWithNoChildren();
            ElementsWithNoChildren[] entriesWithNoCh = new ElementsWithNoChildren[num2];
            int index = 0;

            foreach (XElement e in ele)
            {
                if (!e.HasElements)
                {
                    // If building one entry throws, its slot is left null but index still advances.
                    // This keeps later entries at their document positions.
                    try
                    {
                        // NumOfSiblings counts every child element of the parent, this one
                        // included, so each child of a parent with three children gets 3.
                        entriesWithNoCh[index] = new ElementsWithNoChildren()
                        {
                            PathLvl = Enumerable.Count(e.Ancestors()) - 1,
                            PartEle = e.Parent.Name.ToString(),
                            EleName = e.Name.ToString(),
                            EleValue = e.Value,
                            NumOfSiblings = Enumerable.Count(e.Parent.Elements())
                        };
                    }
                    catch (Exception ex) { Console.WriteLine(ex.Message); }
                    index++;
                }
            }
            return entriesWithNoCh;
        }//end of ElementsWithoutChild()

        /// <summary>
        /// Counting pass for ElementsWithChild. Its test matches that method's fill loop exactly,
        /// which keeps the array size and the number of writes equal.
        /// </summary>
        private int numOfChWithChildren()
        {
            IEnumerable<XElement> ele = doc.Descendants();
            int n1 = 0;
            foreach (XElement e in ele)
            {
                if (e.HasElements)
                {
                    n1++;
                }
            }
            return n1;
        }//end of NumOfChWithChild()

        /// <summary>
        /// Counting pass for ElementsWithNoChild, using the exact complement of the test in
        /// numOfChWithChildren.
        /// </summary>
        private int numOfChWithNoChildren()
        {
            IEnumerable<XElement> ele = doc.Descendants();
            int n2 = 0;
            foreach (XElement e in ele)
            {
                if (!e.HasElements)
                {
                    n2++;
                }
            }
            return n2;
        }//end of NumOfChWithoutChild()

        private void FindNumOfChildren(string eleName, int treeLevel, ref int numOfChild)
        {
            int num = 0;
            IEnumerable<XElement> ele = doc.Descendants(rootName);
            numOfChild = num;
        }//end of FindNumofChildren()

        /// <summary>
        /// NameOfRoot stays null unless the constructor found a loadable document.
        /// </summary>
        public string NameOfRoot { get { return rootName; } }
        public bool IsFileLoadable { get { return isXmlFile; } }
        public int NumOfDocChildren { get { return numCh; } }
    }// end of class MyIXRATROXmlElements                
}//end of namespace MyIXRATROXmlDataValidator
