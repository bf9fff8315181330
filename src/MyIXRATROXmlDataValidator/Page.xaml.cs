/*
 * Builds a Silverlight page that loads the XML file named by the "fName" query-string key from the
 * XmlData folder, lists its elements that have no children, and lets the user check each element's
 * values. The leaf list is cut to one entry per path level, parent and element name by
 * FindSiblings and then CleanUPContainer. It is then shown ten rows at a time by FillUpDataPanel
 * or FillDownDataPanel, and the hidden tracker TextBlock holds the paging position between clicks.
 * In each row, SUBMIT runs bt_Click, which checks the Min/Max entry through SizeEntry;
 * EvaluateObjects then asks XmlDataValidator for required, type and size checks in that order. The
 * row handlers find their controls by child position, so every method that reads a row depends on
 * the order in which its children are added.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Linq;
using System.Collections.Generic;


namespace MyIXRATROXmlDataValidator
{
    public partial class Page : UserControl
    {
        enum SizeDataType {Text = 0, Int, Byte, Double, Currency};
        enum SizeEntryType { min = 0, max, both, none, error};
       
        /// <summary>
        /// Items for every row's type ComboBox, and all rows share this one array. Index 0 is a
        /// prompt, not a type: bt_Click and EvaluateObjects treat it as "Text", and
        /// cb_SelectionChanged gives it plain styling. Handlers test some choices by index, so
        /// inserting or reordering items here shifts what they mean.
        /// </summary>
        String[] cbChoices = {"choose one ", "Text", "Alphanumeric", "Alpha", "Numeric", "Int", "Byte", "Double", "Currency(w/o$)", "Datetime", "Binary", "Hex", "Bool", "Image Files", "CDATA",
                                     "MyIXRATROGrammar" , "MyIXRATROExample", "MyIXRATRO-CDATA","Phone#"  };

        /// <summary>
        /// Count of distinct leaf entries after reduction, set again each time a page is drawn.
        /// </summary>
        int numOfDistinct = 0;
        int noChild;   // # OF ELEMENTS W/O CHILDEREN IN THE FILE
        int withChild;   // # OF ELEMNETS W/ CHILDREN IN THE FILE
        /// <summary>
        /// Relative path "XmlData/&lt;fName&gt;.xml", set in Page_Loaded. DisplayEleInfo shows it,
        /// and EvaluateObjects opens a new XmlDataValidator on it for each submit.
        /// </summary>
        String FileName;
        /// <summary>
        /// Leaf list used for paging. Page_Loaded stores it unreduced from its own call. The first
        /// Next or Previous click reduces it in place through the ref parameters, and later passes
        /// find no repeats, so the array stays as it is.
        /// </summary>
        ElementsWithNoChildren[] EWNC;

        public Page()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(Page_Loaded);
        }

        /// <summary>
        /// Runs when the page loads: picks the file, counts elements with and without children,
        /// wires paging and draws the first page. If the file is not loadable, nothing inside the
        /// check runs, so the buttons stay unwired and no rows appear.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
           String fName= "anyTest";
            // tracker carries the paging position as text. "0" means no page is drawn yet, which
            // FillUpDataPanel reads as "start at row 0". It is collapsed because it only holds
            // state.
            tracker.Text = "0";
            tracker.Visibility = Visibility.Collapsed;

            // Takes the value of the "fName" key. Without that key the default stays, giving
            // "XmlData/anyTest.xml".
            foreach (KeyValuePair<string, string> k in HtmlPage.Document.QueryString)
            {
                if (k.Key == "fName")
                {
                    fName = k.Value;
                }
            }

            FileName = "XmlData/" + fName + ".xml";
            MyIXRATROXmlElements MyXmlEle = new MyIXRATROXmlElements(FileName);

            if (MyXmlEle.IsFileLoadable)
            {
                noChild = (MyXmlEle.ElementsWithNoChild(MyXmlEle.NameOfRoot)).Count();        // # OF ELEMENTS W/O CHILDEREN IN THE FILE
                withChild = (MyXmlEle.ElementsWithChild(MyXmlEle.NameOfRoot)).Count();        // # OF ELEMNETS W/ CHILDREN IN THE FILE
                     
                // Two separate fetches: ElementsToDisplay is reduced here for the first page,
                // while EWNC is kept unreduced for later paging.
                ElementsWithNoChildren[] ElementsToDisplay = MyXmlEle.ElementsWithNoChild(MyXmlEle.NameOfRoot);

                EWNC = MyXmlEle.ElementsWithNoChild(MyXmlEle.NameOfRoot);


                Previous.Click += new RoutedEventHandler(Previous_Click);
                Next.Click += new RoutedEventHandler(Next_Click);
                // tracker was set to "0" above, so Previous starts disabled on the first page.
                if (tracker.Text == "0")
                    Previous.IsEnabled = false;

                fillNoteBox();


                // FindSiblings must run first, because the number of entries it marks sizes the
                // array that CleanUPContainer builds.
                int itemsToDelete = 0;
                //Find Siblings to eliminate
                FindSiblings(ref ElementsToDisplay, out itemsToDelete);

                //Clean up the container
                CleanUPContainer(ref ElementsToDisplay, itemsToDelete);

                // The header receives the length after reduction, so it reports distinct leaf
                // entries rather than every leaf.
                DisplayEleInfo(ElementsToDisplay.Length);
                // #OF DISTINCTIVE ELEMENTS W/ NO CHID
                numOfDistinct = ElementsToDisplay.Length;

                // tracker is "0" here, so this draws rows 0 to 9 (or fewer) and leaves tracker at
                // "9".
                FillUpDataPanel(ElementsToDisplay);
            }
        }

        /// <summary>
        /// Appends a four-line summary to CanvasHeader: the file path, the counts held in withChild
        /// and noChild, and the distinct count passed in. It only adds, so callers that redraw must
        /// clear CanvasHeader first, as Next_Click and Previous_Click do.
        /// </summary>
        private void DisplayEleInfo(int eleLength)
        {
            StackPanel sp = new StackPanel();
            sp.Name = "eleInfo";

            TextBlock name = new TextBlock();
            SolidColorBrush bgColorSCB = new SolidColorBrush();
            bgColorSCB.Color = Colors.Green;  // Add a Color to the brush. 
            name.Foreground = bgColorSCB;

            name.Text = "XML File in Review \t\t\t :\t\t "+ FileName;
            name.FontWeight = FontWeights.Bold;
            name.Height = 20;

            TextBlock allEle = new TextBlock();

            allEle.Text = "Number of Elements With Children \t\t\t   :\t\t " + withChild.ToString();

            TextBlock noEle = new TextBlock();

            noEle.Text = "Number of Elements Without Children  :\t\t " + noChild.ToString();



            TextBlock distinctEle = new TextBlock();
            distinctEle.Height = 20;

            distinctEle.Text = "Number of Distinctive Elements Without Children  :\t\t " + eleLength.ToString();

            sp.Children.Add(name);
            sp.Children.Add(allEle);
            sp.Children.Add(noEle);
            sp.Children.Add(distinctEle);

            CanvasHeader.Children.Add(sp);
        }

        private void fillNoteBox()
        {
            note.Text = "* Path Level - a Hirarchy Level of Parent \n* R - Required\n\n*** You must enter MIN and/or MAX value(if applicable) if you like to set a limit on the size(or value) of data.\n*** The validation on the type & size of data is not same as the validation on the correctness of data.";
        
        }
      
        /// <summary>
        /// Builds the column header row. The widths 60, 100, 100, 95 and 95 equal those of the
        /// matching row controls built in FillUpDataPanel, so keep both places in step when
        /// changing a column.
        /// </summary>
        private StackPanel newStackPanel()
        {
            StackPanel sp = new StackPanel();
            sp.Name = "PDataHeader";
            sp.Orientation = Orientation.Horizontal;
            sp.Height = 35;

            TextBlock pLvl = new TextBlock();
            pLvl.Width = 60;
            pLvl.Text = "Path Level";
            pLvl.FontWeight = FontWeights.Bold;
            pLvl.FontStyle = FontStyles.Italic;
            pLvl.TextAlignment = System.Windows.TextAlignment.Left;
            pLvl.TextWrapping = TextWrapping.Wrap;

            TextBlock parent = new TextBlock();
            parent.Width = 100;
            parent.Text = "Parent";
            parent.FontWeight = FontWeights.Bold;
            parent.FontStyle = FontStyles.Italic;
            parent.TextAlignment = System.Windows.TextAlignment.Left;

            TextBlock element = new TextBlock();
            element.Width = 100;
            element.Text = "Element";
            element.FontWeight = FontWeights.Bold;
            element.FontStyle = FontStyles.Italic;
            element.TextAlignment = System.Windows.TextAlignment.Left;


            TextBlock valueType = new TextBlock();
            valueType.Width = 115;
            valueType.Text = "Value Type";
            valueType.FontWeight = FontWeights.Bold;
            valueType.FontStyle = FontStyles.Italic;
            valueType.TextAlignment = System.Windows.TextAlignment.Left;

            TextBlock Minval = new TextBlock();
            Minval.Width = 95;
            Minval.Text = "Min";
            Minval.FontWeight = FontWeights.Bold;
            Minval.FontStyle = FontStyles.Italic;
            Minval.TextAlignment = System.Windows.TextAlignment.Left;



            TextBlock Maxval = new TextBlock();
            Maxval.Width = 95;
            Maxval.Text = "Max";
            Maxval.FontStyle = FontStyles.Italic;
            Maxval.FontWeight = FontWeights.Bold;
            Maxval.TextAlignment = System.Windows.TextAlignment.Left;

            TextBlock submit = new TextBlock();
            submit.Width = 60;
            submit.Text = "";
            submit.FontStyle = FontStyles.Italic;
            submit.FontWeight = FontWeights.Bold;
            submit.TextAlignment = System.Windows.TextAlignment.Left;

            TextBlock req = new TextBlock();
            req.Width = 20;
            // "R" heads the required CheckBox column, as the note text explains.
            req.Text = "R";
            req.FontStyle = FontStyles.Italic;
            req.FontWeight = FontWeights.Bold;
            req.TextAlignment = System.Windows.TextAlignment.Left;

            sp.Children.Add(pLvl);
            sp.Children.Add(parent);
            sp.Children.Add(element);
            sp.Children.Add(valueType);
            sp.Children.Add(Minval);
            sp.Children.Add(Maxval);
            sp.Children.Add(submit);
            sp.Children.Add(req);


            return sp;
        }

        /// <summary>
        /// Redraws the following page. Clearing Panel1 also removes the column header and the old
        /// message board, so the header is re-added first, and FillUpDataPanel then appends the
        /// rows and a new board after it. Example: tracker "9" gives rows 10 to 19 next, and
        /// tracker becomes "19".
        /// </summary>
        void Next_Click(object sender, RoutedEventArgs e)
        {
            CanvasHeader.Children.Clear();
            Panel1.Children.Clear();
            Panel1.Children.Add(newStackPanel());

            int itemsToDelete = 0;

            //Find Siblings to eliminate
            FindSiblings(ref EWNC, out itemsToDelete);

            //Clean up the container
            CleanUPContainer(ref EWNC, itemsToDelete);

            DisplayEleInfo(EWNC.Length);
            // #OF DISTINCTIVE ELEMENTS W/ NO CHID
            numOfDistinct = EWNC.Length;

            FillUpDataPanel(EWNC);
        }

        /// <summary>
        /// Same redraw as Next_Click, but it steps back one page through FillDownDataPanel. That
        /// method relies on tracker holding the last index of the page shown now.
        /// </summary>
        void Previous_Click(object sender, RoutedEventArgs e)
        {
            CanvasHeader.Children.Clear();
            Panel1.Children.Clear();
            Panel1.Children.Add(newStackPanel());

            int itemsToDelete = 0;

            //Find Siblings to eliminate
            FindSiblings(ref EWNC, out itemsToDelete);

            //Clean up the container
            CleanUPContainer(ref EWNC, itemsToDelete);

            DisplayEleInfo(EWNC.Length);
            // #OF DISTINCTIVE ELEMENTS W/ NO CHID
            numOfDistinct = EWNC.Length;


            FillDownDataPanel(EWNC);
        }

        /// <summary>
        /// Appends up to ten rows after the position tracker points to, then the message board,
        /// then sets Next and Previous and advances tracker. Example with 25 items: tracker 0 gives
        /// rows 0-9 and tracker 9; tracker 9 gives rows 10-19 and tracker 19; tracker 19 gives rows
        /// 20-24 and tracker 29, with Next disabled.
        /// </summary>
        private void FillUpDataPanel(ElementsWithNoChildren[] ElementsToDisplay)
        {
            int numOfDisplayItems = ElementsToDisplay.Length;

            int trackerUD = Convert.ToInt32(tracker.Text);

            // 0 is a special case because the first page starts at row 0. Every later page starts
            // one past the last index of the page before it.
            int forLooper = (trackerUD == 0) ? trackerUD : (trackerUD + 1);

            int stopi = forLooper + 10;
            // Clips to the list end so that a short last page stops at the last element.
            if (stopi >= numOfDisplayItems)
                stopi = numOfDisplayItems;

            // A row's children go in this fixed order: 0 path level, 1 parent, 2 element, 3 type
            // ComboBox, 4 Min, 5 Max, 6 SUBMIT, 7 required CheckBox, 8 message.
            // cb_SelectionChanged, bt_Click and EvaluateObjects read them by these indices.
            for (int i = forLooper; i < stopi; i++)
            {
                // If building one row fails, the error is written to the console and the loop goes
                // on to the next row.
                try
                {
                    StackPanel sp = new StackPanel();
                    sp.Orientation = Orientation.Horizontal;
                    // The names "row", "but" and "CHB" take the list index i, so they differ
                    // between rows. The handlers still find controls by position, not by name.
                    sp.Name = "row" + i.ToString();
                    sp.Height = 25;

                    TextBlock t1 = new TextBlock();
                    t1.Width = 60;
                    t1.TextAlignment = System.Windows.TextAlignment.Left;
                    t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t1.Text = ElementsToDisplay[i].PathLvl.ToString();

                    TextBlock t2 = new TextBlock();
                    t2.Width = 100;
                    t2.TextAlignment = System.Windows.TextAlignment.Left;
                    t2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t2.Text = ElementsToDisplay[i].PartEle;

                    TextBlock t3 = new TextBlock();
                    t3.Width = 100;
                    t3.TextAlignment = System.Windows.TextAlignment.Left;
                    t3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t3.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t3.Text = ElementsToDisplay[i].EleName;


                    ComboBox cb = new ComboBox();

                    cb.Width = 135;
                    SolidColorBrush bgColorSCB = new SolidColorBrush();
                    bgColorSCB.Color = Color.FromArgb(255, 42, 212, 255);  // Add a Color to the brush.           
                    cb.Background = bgColorSCB;
                    cb.ItemsSource = cbChoices;
                    // The handler is attached after the start value is set, so setting index 0
                    // does not call cb_SelectionChanged. That handler needs the ComboBox to
                    // already sit inside its row StackPanel.
                    cb.SelectedIndex = 0;
                    cb.SelectionChanged += new SelectionChangedEventHandler(cb_SelectionChanged);

                    TextBox minl = new TextBox();
                    minl.IsReadOnly = false;
                    minl.TextAlignment = System.Windows.TextAlignment.Left;
                    minl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // Min and Max entries are limited to 12 characters each.
                    minl.MaxLength = 12;
                    minl.Width = 95;

                    TextBox maxl = new TextBox();
                    maxl.IsReadOnly = false;
                    maxl.TextAlignment = System.Windows.TextAlignment.Left;
                    maxl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    maxl.MaxLength = 12;
                    maxl.Width = 95;


                    Button sb = new Button();
                    sb.Name = "but" + i.ToString();
                    sb.Content = "SUBMIT";
                    sb.Width = 60;

                    SolidColorBrush buColor = new SolidColorBrush();
                    buColor.Color = Color.FromArgb(255, 255, 102, 0);
                    sb.Foreground = buColor;
                    sb.FontWeight = FontWeights.Bold;
                    sb.Click += new RoutedEventHandler(bt_Click);

                    CheckBox chb = new CheckBox();
                    chb.Width = 40;
                    chb.Name = "CHB" + i.ToString();
                    chb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    // Elements named "name" or "definition" start marked as required. The box
                    // stays enabled so the user can untick it.
                    if (ElementsToDisplay[i].EleName == "name" || ElementsToDisplay[i].EleName == "definition")
                        chb.IsChecked = true;
                    chb.IsEnabled = true;
                    // Index 8 of the row holds that row's own validation result from
                    // EvaluateObjects. Entry errors go to the shared board instead.
                    TextBlock message = new TextBlock();
                    message.Text = "";
                    message.FontStyle = FontStyles.Italic;
                    message.FontSize = 8;
                    message.Width = 200;
                    message.TextWrapping = TextWrapping.Wrap;
                    message.Margin = new Thickness(2, 2, 2, 2);
                    SolidColorBrush msgBoardColor = new SolidColorBrush();
                    msgBoardColor.Color = Colors.Green;
                    message.Foreground = msgBoardColor;

                    sp.Children.Add(t1);
                    sp.Children.Add(t2);
                    sp.Children.Add(t3);
                    sp.Children.Add(cb);
                    sp.Children.Add(minl);
                    sp.Children.Add(maxl);
                    sp.Children.Add(sb);
                    sp.Children.Add(chb);
                    sp.Children.Add(message);



                    Panel1.Children.Add(sp);


                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }


            // Must come after every row, because bt_Click takes the last child of Panel1 as the
            // board.
            addMessageBoard();
                        
            
            // Next stays on only when items remain past this page.
            if(numOfDisplayItems > stopi) 
                Next.IsEnabled = true;
            else
                Next.IsEnabled = false;


            // Previous is off on the first page, where tracker was 0.
            if (trackerUD == 0 || trackerUD > numOfDisplayItems)
                Previous.IsEnabled = false;
            else
                Previous.IsEnabled = true;
            
            // tracker stores the nominal last index of this page, forLooper + 9, even when the
            // page is cut short. This lets FillDownDataPanel step back by a fixed amount.
            tracker.Text = (forLooper + 9).ToString();
        }

        /// <summary>
        /// Draws the page before the current one. tracker holds the last index of the page shown
        /// now, so trackerUD - 20 + 1 is the first index of the page before it, and ten rows are
        /// drawn from there. Example: tracker 29 gives rows 10-19 and tracker 19; tracker 19 gives
        /// rows 0-9 and tracker 9. Rows are built as in FillUpDataPanel, with the same child order,
        /// except that the CheckBox width is not set.
        /// </summary>
        private void FillDownDataPanel(ElementsWithNoChildren[] ElementsToDisplay)
        {
            int numOfDisplayItems = ElementsToDisplay.Length;

            int trackerUD = Convert.ToInt32(tracker.Text);
            int stopi;
            int temp = trackerUD - 20 +1;
            stopi = temp+10;
            for (int i = temp; i < stopi; i++)
            {
                try
                {
                    StackPanel sp = new StackPanel();
                    sp.Orientation = Orientation.Horizontal;
                    sp.Name = "row" + i.ToString();
                    sp.Height = 25;

                    TextBlock t1 = new TextBlock();
                    t1.Width = 60;
                    t1.TextAlignment = System.Windows.TextAlignment.Left;
                    t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t1.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t1.Text = ElementsToDisplay[i].PathLvl.ToString();

                    TextBlock t2 = new TextBlock();
                    t2.Width = 100;
                    t2.TextAlignment = System.Windows.TextAlignment.Left;
                    t2.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t2.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t2.Text = ElementsToDisplay[i].PartEle;

                    TextBlock t3 = new TextBlock();
                    t3.Width = 100;
                    t3.TextAlignment = System.Windows.TextAlignment.Left;
                    t3.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    t3.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    t3.Text = ElementsToDisplay[i].EleName;


                    ComboBox cb = new ComboBox();

                    cb.Width = 135;
                    SolidColorBrush bgColorSCB = new SolidColorBrush();
                    bgColorSCB.Color = Color.FromArgb(255, 42, 212, 255);  // Add a Color to the brush.           
                    cb.Background = bgColorSCB;
                    cb.ItemsSource = cbChoices;
                    cb.SelectedIndex = 0;
                    cb.SelectionChanged += new SelectionChangedEventHandler(cb_SelectionChanged);

                    TextBox minl = new TextBox();
                    minl.IsReadOnly = false;
                    minl.TextAlignment = System.Windows.TextAlignment.Left;
                    minl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    minl.MaxLength = 12;
                    minl.Width = 95;

                    TextBox maxl = new TextBox();
                    maxl.IsReadOnly = false;
                    maxl.TextAlignment = System.Windows.TextAlignment.Left;
                    maxl.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    maxl.MaxLength = 12;
                    maxl.Width = 95;


                    Button sb = new Button();
                    sb.Name = "but" + i.ToString();
                    sb.Content = "SUBMIT";
                    sb.Width = 60;

                    SolidColorBrush buColor = new SolidColorBrush();
                    buColor.Color = Color.FromArgb(255, 255, 102, 0);
                    sb.Foreground = buColor;
                    sb.FontWeight = FontWeights.Bold;
                    sb.Click += new RoutedEventHandler(bt_Click);

                    CheckBox chb = new CheckBox();
                    chb.Name = "CHB" + i.ToString();
                    chb.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    if (ElementsToDisplay[i].EleName == "name" || ElementsToDisplay[i].EleName == "definition")
                        chb.IsChecked = true;
                    chb.IsEnabled = true;
                    TextBlock message = new TextBlock();
                    message.Text = "";
                    message.FontStyle = FontStyles.Italic;
                    message.FontSize = 8;
                    message.Width = 200;
                    message.TextWrapping = TextWrapping.Wrap;
                    message.Margin = new Thickness(2, 2, 2, 2);
                    SolidColorBrush msgBoardColor = new SolidColorBrush();
                    msgBoardColor.Color = Colors.Green;
                    message.Foreground = msgBoardColor;

                    sp.Children.Add(t1);
                    sp.Children.Add(t2);
                    sp.Children.Add(t3);
                    sp.Children.Add(cb);
                    sp.Children.Add(minl);
                    sp.Children.Add(maxl);
                    sp.Children.Add(sb);
                    sp.Children.Add(chb);
                    sp.Children.Add(message);


                    Panel1.Children.Add(sp);


                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }


            // Added last, as bt_Click expects.
            addMessageBoard();

            
            // temp 0 means the first page is shown again, so Previous is turned off.
            if (temp <= 0)
            {
                Previous.IsEnabled = false;
            }


            else
                Previous.IsEnabled = true;

            // After stepping back there is at least one later page, so Next is on whenever the
            // list has more than nine items.
            if (temp >= 0 && numOfDisplayItems > 9)
            {
                Next.IsEnabled = true;
            }
            else
            {
                Next.IsEnabled = false;
            }
            // tracker moves back ten to the last index of the page just drawn; for example, 19
            // becomes 9.
            tracker.Text = (trackerUD-10).ToString();
        }
        /// <summary>
        /// Appends the shared message panel, which holds one red TextBlock. bt_Click writes Min/Max
        /// entry errors there for whichever row was submitted.
        /// </summary>
        private void addMessageBoard()
        {
            StackPanel sp = new StackPanel();

            sp.Orientation = Orientation.Horizontal;
            sp.Name = "msgPanel";
            sp.Height = 50;
            sp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            TextBlock t1 = new TextBlock();

            t1.Name = "msgBox";
            t1.TextAlignment = System.Windows.TextAlignment.Left;
            t1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            t1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            SolidColorBrush msgBoardColor = new SolidColorBrush();
            msgBoardColor.Color = Colors.Red;
            t1.Foreground = msgBoardColor;

            sp.Children.Add(t1);
            Panel1.Children.Add(sp);
        }
        /// <summary>
        /// Restyles the ComboBox (bold dark text for a real type, normal black for the prompt) and
        /// locks or unlocks the Min and Max boxes of the same row. Those boxes are found at
        /// positions 4 and 5 among the row's children. Locking them does not clear any text already
        /// typed, and bt_Click still reads that text.
        /// </summary>
        void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbc = sender as ComboBox;
            SolidColorBrush cbColor = new SolidColorBrush();

            if (cbc.SelectedIndex != 0)
            {
                cbColor.Color = Color.FromArgb(255, 72, 69, 55); // Add a Color to the brush.
                cbc.Foreground = cbColor;
                cbc.FontWeight = FontWeights.Bold;
            }

            else
            {

                cbColor.Color = Colors.Black; // Add a Color to the brush.
                cbc.Foreground = cbColor;
                cbc.FontWeight = FontWeights.Normal;


            }

            // The parent is the row StackPanel, because the row builders add the ComboBox directly
            // to it.
            StackPanel p = (StackPanel)cbc.Parent;
            int q = p.Children.Count();
            // Copies the row's children into an array so they can be taken by index.
            object[] obs = new object[p.Children.Count()];
            for (int i = 0; i < q; i++)
            {
                obs[i] = p.Children[i];
            }


            TextBox minbox = obs[4] as TextBox;
            TextBox maxbox = obs[5] as TextBox;
            // Indices 9, 12, 15 and 18 of cbChoices are "Datetime", "Bool", "MyIXRATROGrammar" and
            // "Phone#". For these choices the Min and Max boxes are locked, and every other choice
            // unlocks them. If cbChoices is reordered, these numbers must be changed to match.
            if (cbc.SelectedIndex == 9 || cbc.SelectedIndex == 12 || cbc.SelectedIndex == 15 || cbc.SelectedIndex == 18)
            {

                minbox.IsReadOnly = true;
                minbox.IsEnabled = false;
                maxbox.IsReadOnly = true;
                maxbox.IsEnabled = false;

            }
            else
            {
                minbox.IsReadOnly = false;
                minbox.IsEnabled = true;
                maxbox.IsReadOnly = false;
                maxbox.IsEnabled = true;


            }

        }

        /// <summary>
        /// Handles SUBMIT for one row. It first checks the Min/Max entry itself with SizeEntry
        /// against the chosen type. On an error it animates the shared board and writes the error
        /// there. On success it blanks the board and passes the row's controls and SizeEntry's
        /// status byte to EvaluateObjects.
        /// </summary>
        void bt_Click(object sender, RoutedEventArgs e)
        {
            Button bt = sender as Button;
            // The chain goes button, then row StackPanel, then Panel1, whose last child is the
            // board from addMessageBoard.
            StackPanel psp = (StackPanel)bt.Parent;
            StackPanel pg = (StackPanel)psp.Parent;
            int iQ = pg.Children.Count();
            StackPanel ps = (StackPanel)pg.Children[iQ - 1];
            TextBlock message = ps.Children[0] as TextBlock;
            // The text starts faint and at size 0 so the storyboard below grows it to size 12 and
            // full opacity over 0.2 seconds.
            message.Opacity = 0.3;
            message.FontWeight = FontWeights.Bold;
            message.FontSize = 0;
            Duration duration = new Duration(TimeSpan.FromSeconds(0.2));
            DoubleAnimation daniSize = new DoubleAnimation();
            DoubleAnimation daniOpacity = new DoubleAnimation();
            daniSize.Duration = duration;
            daniOpacity.Duration = duration;
            Storyboard storyBoard = new Storyboard();
            storyBoard.Duration = duration;
            storyBoard.Children.Add(daniSize);
            storyBoard.Children.Add(daniOpacity);
            Storyboard.SetTarget(daniSize, message);
            Storyboard.SetTarget(daniOpacity, message);
            Storyboard.SetTargetProperty(daniSize, new PropertyPath("(FontSize)"));
            Storyboard.SetTargetProperty(daniOpacity, new PropertyPath("(UIElement.Opacity)"));
            daniSize.To = 12;
            daniOpacity.To = 1.0;

            int imax = psp.Children.Count();
            object[] objs = new object[psp.Children.Count()];
            for (int i = 0; i < imax; i++)
            {
                objs[i] = psp.Children[i];
            }

            ComboBox cb = objs[3] as ComboBox;
            // SelectedItem is one of the cbChoices strings, and that text is what SizeEntry and
            // the validator receive as the type.
            String cbV = cb.SelectedItem.ToString();
            // Index 0 is the "choose one " prompt, so an untouched row is checked as "Text".
            if (cb.SelectedIndex == 0)
                cbV = "Text";

            TextBox minl = objs[4] as TextBox;
            TextBox maxl = objs[5] as TextBox;
            CheckBox chb = objs[7] as CheckBox;
            TextBlock message1 = objs[8] as TextBlock;
            // Blanks the row's own result so that an earlier "Validated" or mismatch does not stay
            // beside a new entry error.
            message1.Text = " ";


            // Passes the trimmed Min and Max text and the required flag. IsChecked is nullable, so
            // == true turns null into false.
            SizeEntry sizeEntry = new SizeEntry((minl.Text).Trim(), (maxl.Text).Trim(), (chb.IsChecked == true));

            sizeEntry.EvaluateEntry(cbV);
            byte sizeStatus = sizeEntry.EntryStatus;

            if ((sizeEntry.IsSizeEntryCorrect) == false)
            {
                // The storyboard is added under a fixed key and removed right after Begin, so the
                // next click can add the same key again without a duplicate-key error.
                ps.Resources.Add("key_id", storyBoard);
                storyBoard.Begin();
                message.Text = "-> " + sizeEntry.errorMessage + " <-";
                ps.Resources.Clear();
            }

            else
            {
                message.Text = " ";
                EvaluateObjects(objs, sizeStatus);
            }

        }

        /// <summary>
        /// Checks the row's element through a new XmlDataValidator and stops at the first failed
        /// check: required content, then type, then size using the status byte from SizeEntry. The
        /// result goes into the row's own message, red with the element's ordinal on failure or
        /// green "Validated". Any exception, such as a non-numeric path level, is written to the
        /// console and no result text is set.
        /// </summary>
        void EvaluateObjects(object[] objs, byte sizeStatus)
        {
            try
            {
                TextBlock ptextBlocki = objs[0] as TextBlock;
                // The path level from column 0 is passed, with the parent and element names, to
                // every check below.
                int ptini = Convert.ToInt32(ptextBlocki.Text.Trim());

                TextBlock ptextBlockp = objs[1] as TextBlock;
                string ptstrp = ptextBlockp.Text;

                TextBlock ptextBlocke = objs[2] as TextBlock;
                string ptstre = ptextBlocke.Text;

                ComboBox pcb = objs[3] as ComboBox;
                String cbV = pcb.SelectedItem.ToString();
                if (pcb.SelectedIndex == 0)
                    cbV = "Text";

                TextBox pminl = objs[4] as TextBox;
                TextBox pmaxl = objs[5] as TextBox;
                String minS = pminl.Text.Trim();
                String maxS = pmaxl.Text.Trim();

                CheckBox pchb = objs[7] as CheckBox;
                // The CheckBox column narrows to 30 once the row has been submitted.
                pchb.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                pchb.Width = 30;

                bool isRequired = false;
                if (pchb.IsChecked == true)
                {
                    isRequired = true;
                }


                TextBlock message = objs[8] as TextBlock;
                // These are starting values for the same grow-and-fade-in animation that bt_Click
                // uses.
                message.FontSize = 8;
                message.Opacity = 0.5;
                StackPanel ps = (StackPanel)message.Parent;

                Duration duration = new Duration(TimeSpan.FromSeconds(0.2));
                DoubleAnimation daniSize = new DoubleAnimation();
                DoubleAnimation daniOpacity = new DoubleAnimation();
                daniSize.Duration = duration;
                daniOpacity.Duration = duration;
                Storyboard storyBoard = new Storyboard();
                storyBoard.Duration = duration;
                storyBoard.Children.Add(daniSize);
                storyBoard.Children.Add(daniOpacity);
                Storyboard.SetTarget(daniSize, message);
                Storyboard.SetTarget(daniOpacity, message);
                Storyboard.SetTargetProperty(daniSize, new PropertyPath("(FontSize)"));
                Storyboard.SetTargetProperty(daniOpacity, new PropertyPath("(UIElement.Opacity)"));
                daniSize.To = 12;
                daniOpacity.To = 1.0;

                // A new validator is made for each submit, so nothing is kept between clicks.
                XmlDataValidator xdd = new XmlDataValidator(FileName);

               

                SolidColorBrush errorFont = new SolidColorBrush();  // Add a Color to the brush.
                errorFont.Color = Colors.Red;
                // Each failure text adds xdd.OrderOfElement, turned into a one-based ordinal by
                // msgString.
                if (xdd.IsRequiredFullfilled(ptini, ptstrp, ptstre, isRequired) == false)
                {
                    message.Foreground = errorFont;
                    // Uses the same add, begin and clear pattern as bt_Click, so "key_id1" can be
                    // added again on the next check.
                    ps.Resources.Add("key_id1", storyBoard);
                    storyBoard.Begin();

                    message.Text = "Empty Element(" + msgString(xdd.OrderOfElement) + ")";
                    ps.Resources.Clear();
                    return;
                }
                if (xdd.IsCorrectType(ptini, ptstrp, ptstre, cbV,  isRequired) == false)
                {
                    message.Foreground = errorFont;
                    ps.Resources.Add("key_id1", storyBoard);
                    storyBoard.Begin();
                    message.Text = "Type Mismatch(" + msgString(xdd.OrderOfElement) + ")";
                    ps.Resources.Clear();
                    return;
                }

                
                // sizeStatus is SizeEntry.EntryStatus, and minS and maxS are the same trimmed
                // strings that SizeEntry accepted.
                if (xdd.IsCorrectSize(sizeStatus, ptini, ptstrp, ptstre, cbV, minS, maxS) == false)
                {
                    message.Foreground = errorFont;
                    ps.Resources.Add("key_id1", storyBoard);
                    storyBoard.Begin();
                    message.Text = "Size Mismatch(" + msgString(xdd.OrderOfElement) + ")";
                    ps.Resources.Clear();
                    return;
                }


                // Reached only when all three checks pass.
                SolidColorBrush welldone = new SolidColorBrush();  // Add a Color to the brush.
                welldone.Color = Colors.Green;
                message.Foreground = welldone;
                ps.Resources.Add("key_id1", storyBoard);
                storyBoard.Begin();
                message.Text = "Validated";
                ps.Resources.Clear();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

        }

        /// <summary>
        /// Turns a zero-based index into a one-based English ordinal. If the last two digits are 11
        /// to 19 the suffix is "th"; otherwise the last digit picks st, nd, rd or th. Examples: 0
        /// gives "1st", 10 gives "11th", 21 gives "22nd", 111 gives "112th".
        /// </summary>
        private string msgString(  int ordNum)
        {
            string msg ="";
   
            ordNum++;
            int lastDig = ordNum % 10;
            int lastTwoDig = ordNum % 100;

            if(lastTwoDig >= 11 && lastTwoDig <= 19)
            {
                msg = ordNum.ToString() + "th" ;
            }
            else
            {
                 switch(lastDig)
                 {
                     case 1:
                        msg = ordNum.ToString() + "st" ;
                        break;
                     case 2:
                        msg = ordNum.ToString() + "nd" ;
                        break;
                     case 3:
                        msg = ordNum.ToString() + "rd" ;
                        break;
                     default :
                        msg = ordNum.ToString() + "th" ;
                        break;

                 }
            }
            return msg;
        } 

        /// <summary>
        /// Marks repeats with the same path level, parent and element name by setting their PathLvl
        /// to -1, keeping the first occurrence of each, and returns how many were marked. A marked
        /// entry has pLvl -1, which equals no unmarked entry, so it never marks others. With
        /// entries A, B, A, A only indices 2 and 3 are marked, and itemsToDelete is 2.
        /// </summary>
        private void FindSiblings(ref ElementsWithNoChildren[] eleNoCh, out int itemsToDelete )
        {
            int numOfItems = eleNoCh.Length;


            int pLvl;
            int numMarked = 0;

            for (int i = 0; i < numOfItems; i++)
            {
                try
                {
                    pLvl = eleNoCh[i].PathLvl;
                    string part_ele = eleNoCh[i].PartEle;
                    string ele = eleNoCh[i].EleName;

                    for (int j = 0; j < numOfItems; j++)
                    {
                        // Skipping entries already marked means each entry is counted at most once
                        // in numMarked.
                        if (i != j && eleNoCh[j].PathLvl != -1)
                        {
                            if (pLvl == eleNoCh[j].PathLvl)
                            {
                                if (part_ele == eleNoCh[j].PartEle && ele == eleNoCh[j].EleName)
                                {
                                    //mark it
                                    eleNoCh[j].PathLvl = -1;
                                    numMarked++;
                                }
                            }

                        }

                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

            }

            // CleanUPContainer uses this count to size its new array.
            itemsToDelete = numMarked;
        }

        /// <summary>
        /// Replaces the caller's array with a new one that holds only entries whose PathLvl is not
        /// -1, in their original order. Its size is the old length minus itemsToDelete, so
        /// itemsToDelete must equal the number of marked entries, as FindSiblings returns when
        /// called just before. Example: 4 entries with 2 marked give a 2-entry array.
        /// </summary>
        private void CleanUPContainer(ref ElementsWithNoChildren[] eleNoCh, int itemsToDelete)
        {
            int numOfItems = eleNoCh.Length;
            ElementsWithNoChildren[] tempContainer = new ElementsWithNoChildren[numOfItems - itemsToDelete];

            int numKept = 0;

            for (int i = 0; i < numOfItems; i++)
            {
                try
                {
                    if (eleNoCh[i].PathLvl != -1)
                    {
                        tempContainer[numKept] = eleNoCh[i];
                        numKept++;

                    }

                }

                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

            }
            // Assigning through ref points the caller's variable, such as the EWNC field, at the
            // reduced array.
            eleNoCh = tempContainer;

        }



    }
}    
