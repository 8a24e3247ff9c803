/*
 * Holds one selectable move for the action list: the move's index, the text that ToString shows in
 * the list box, and the board cells it touches, which start as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HMI_Player
{
    public class ActionElement
    {
        public String DisplayedText;
        public int ActionIndex;
        //used to highlight affected cells in the view
        public List<Point> AffectedCoordinates;

        public ActionElement(int actionIndex)
        {
            this.AffectedCoordinates = new List<Point>();
            this.ActionIndex = actionIndex;
        }

        public override string ToString()
        {
            return this.DisplayedText;
        }
    }
}
