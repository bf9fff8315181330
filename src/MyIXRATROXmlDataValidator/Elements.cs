/*
 * Two logic-free property holders describe elements by nesting level, parent name, own name and an
 * integer count.
 */
namespace MyIXRATROXmlDataValidator
{
    public class ElementsWithChildren
    {
        public int lvlOfElement { get; set; }
        public string nameOfParent { get; set; }
        public string nameOfElement { get; set; }
        public int numOfNodes { get; set; }
    }

    /// <summary>
    /// Same shape as the class above under different property names, plus a string value.
    /// </summary>
    public class ElementsWithNoChildren
    {
        public int PathLvl { get; set; }
        public string PartEle { get; set; }
        public string EleName { get; set; }
        public string EleValue { get; set; }
        public int NumOfSiblings { get; set; }
    }
}
