/*
 * Lays out a board of X_MAX by Y_MAX cells inside a margin, and paints the grid, the last-move
 * marks and the highlights for the game views built on it. UpdateSize must run before any painting
 * or cell lookup, because it fills the corner points in Coordinates and the cell boxes in
 * Rectangles, which start empty. UpdateSize reads the ScaleFactor set by UpdateMargin to choose
 * between whole-pixel and fractional cell sizes. Game cells arrive as string arrays, and
 * MapCoordinate turns them into grid indices through X2I and Y2I. The highlight lists hold grid
 * indices, not game coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using QueryInterpreter.ConcreteSimulators;

namespace HMI_Player
{
    public class RectangularBoardView : MainView
    {
        public Pen PenRegularBlack = Pens.Black;
        public Pen PenSemiBlack = new Pen(Color.Black, 2);
        public Pen PenThickBlack = new Pen(Color.Black, 2);
        public Pen WhitePenHilight = new Pen(Color.White, 3);
        public Pen GreyPenHiLight = new Pen(Color.LightGray, 3);


        //board dimensions and abstract coordinates
        protected int X_MAX;
        protected int Y_MAX;
        /// <summary>
        /// Pixel gap around the board; UpdateMargin shrinks it in proportion to ScaleFactor.
        /// </summary>
        public int MARGIN = 20;
        //a point struct representing logical coordinates
        //on the board
        protected Point[,] Coordinates;
        //same as Formal Structure x/y indexes
        //to tell where the coordinate values are inside the Formal Structure
        public int Fact_yindex;
        public int Fact_xindex;
        /// <summary>
        /// Cell boxes, each anchored at the matching corner point; like Coordinates, the array is
        /// one larger than the board in each direction.
        /// </summary>
        protected Rectangle[,] Rectangles;
        /// <summary>
        /// Cell size in pixels; it holds whole numbers unless ScaleFactor is below 1.
        /// </summary>
        protected double DefaultCellWidth;
        protected double DefaultCellHeight;
        public double ScaleFactor = 1;
        /// <summary>
        /// Window height at which the board is drawn unscaled; UpdateMargin divides by it.
        /// </summary>
        public double BaseHeight = 850;

        public bool IsPaintGrid;
        /// <summary>
        /// Grid indices outlined by HighlightCell; ActionSelected replaces them and ConsumeState
        /// empties them.
        /// </summary>
        public List<Point> HighlightedCoordinates = new List<Point>();
        public List<Point> LastMoveCoordinates = new List<Point>();
        public Dictionary<string, Image> ImageMapping;
        /// <summary>
        /// Result of the last MapCoordinate call, read right after it by GetCellCoordinate and
        /// GetCellRectangle.
        /// </summary>
        protected int tempMapX = -1;
        protected int tempMapY = -1;

        public RectangularBoardView(Boolean paintGrid, int x_limit, int y_limit, int fact_x_index = 0,
            int fact_y_index = 1, double baseHeight=850)
        {
            BaseHeight = baseHeight;
            this.IsPaintGrid = paintGrid;
            this.X_MAX = x_limit;
            this.Y_MAX = y_limit;
            // One extra row and column give the far edges of the last cells their own corner
            // points for the grid lines.
            Coordinates = new Point[x_limit + 1, y_limit + 1];
            Rectangles = new Rectangle[x_limit + 1, y_limit + 1];
            for (int i = 0; i <= x_limit; i++)
            {
                for (int j = 0; j <= y_limit; j++)
                {
                    Coordinates[i, j] = Point.Empty;
                    Rectangles[i, j] = Rectangle.Empty;
                }
            }
            this.Fact_xindex = fact_x_index;
            this.Fact_yindex = fact_y_index;
        }

        public override void ConsumeState(IGameState state)
        {
            base.ConsumeState(state);
            // Highlights belong to the previous state's moves, so they are dropped when a new
            // state arrives.
            HighlightedCoordinates.Clear();
        }

        //this allows to prepare the binding between an image loaded somewhere with the local one used
        //inside the view
        public Image MapImage(String localName, String globalName)
        {
            if (ImageMapping == null)
            {
                ImageMapping = new Dictionary<string, Image>();
            }
            // The dictionary is created on first use. An exception is thrown when the loader
            // returns no image, and Dictionary.Add throws if localName is already mapped.
            Image im = ImageLoader.GetImage(globalName);
            if (im == null)
            {
                throw new Exception("image " + globalName + " not found");
            }
            ImageMapping.Add(localName, im);
            return im;
        }
        public Image MapImage(String localName)
        {
            return MapImage(localName, localName);
        }

        public override void UpdateSize(int newWidth, int newHeight)
        {
            base.UpdateSize(newWidth, newHeight);
            // Example for an 8 by 8 board at 850 by 850 with MARGIN 20: the inner sizes are 810.
            // At full scale, integer division gives 101 pixels per cell and drops the remainder;
            // below full scale each cell is 101.25.
            int cornerHeight = newHeight - 2 * MARGIN;
            int cornerWidth = newWidth - 2 * MARGIN;
            if (ScaleFactor < 1)
            {
                this.DefaultCellHeight = (double)cornerHeight / Y_MAX;
                this.DefaultCellWidth = (double)cornerWidth / X_MAX;
            }
            else
            {
                this.DefaultCellHeight = cornerHeight / Y_MAX;
                this.DefaultCellWidth = cornerWidth / X_MAX;
            }

            // The loops run to X_MAX and Y_MAX inclusive so that the extra edge row and column are
            // filled too.
            for (int i = 0; i <= X_MAX; i++)
            {
                for (int j = 0; j <= Y_MAX; j++)
                {
                    UpdateCellCoordinate(i, j, ref Coordinates[i, j]);
                    UpdateCellRectangle(i, j, ref Rectangles[i, j]);
                }
            }
        }
        //convert from column string to int coordinate
        public virtual int X2I(String xSymbol)
        {
            // Columns are numbered from 1, so "1" maps to index 0.
            return Int32.Parse(xSymbol)-1;
        }
        //convert from row string to int coordinate
        public virtual int Y2I(String ySymbol)
        {
            // Rows are flipped: with Y_MAX 8, "8" gives index 0 at the top and "1" gives index 7
            // near the bottom.
            return Y_MAX-Int32.Parse(ySymbol);
        }
        //map game coordinates (each game has its own)
        //to the view coordinates (that depend on the specific view implementation)
        public virtual void MapCoordinate(String[] cell)
        {
            // Fact_xindex and Fact_yindex pick which entries of the cell array hold the column and
            // the row; the indices are stored in fields rather than returned.
            tempMapX = X2I(cell[Fact_xindex]);
            tempMapY = Y2I(cell[Fact_yindex]);
        }
        //reads a game coordinate, returns a logical point on the grid
        public virtual Point GetCellCoordinate(String[] cell)
        {
            MapCoordinate(cell);
            return Coordinates[tempMapX, tempMapY];
        }

        public virtual Rectangle GetCellRectangle(String[] cell)
        {
            MapCoordinate(cell);
            return Rectangles[tempMapX, tempMapY];
        }
        public virtual void UpdateCellCoordinate(int i, int j, ref Point p)
        {

            if (ScaleFactor < 1)
            {
                // Below full scale, each index also adds itself in pixels and the result is
                // rounded: MARGIN 16, cell width 70.5 and i 2 give round(16 + 2 + 141) = 159.
                p.X = (int)Math.Round(MARGIN + i + (i * DefaultCellWidth));
                p.Y = (int)Math.Round(MARGIN + j + (j * DefaultCellHeight));
            }
            else
            {
                // At full scale the position is truncated: MARGIN 20, cell width 101 and i 8 give
                // 828.
                p.X = (int)(MARGIN + i * DefaultCellWidth);
                p.Y = (int)(MARGIN + j * DefaultCellHeight);
            }
        }


        public virtual void PaintGrid(int start_i, int stop_i, int start_j, int stop_j,
            Graphics g, Pen p)
        {
            // The outer frame spans from the first to the last corner point; the loops then draw
            // the inner lines for the requested index ranges.
            int dx = Coordinates[X_MAX, 0].X - Coordinates[0, 0].X;
            int dy = Coordinates[0, Y_MAX].Y - Coordinates[0, 0].Y;
            g.DrawRectangle(p, Coordinates[0, 0].X, Coordinates[0, 0].Y, dx, dy);
            for (int i = start_i; i <= stop_i; i++)
            {
                g.DrawLine(p, Coordinates[i, 0], Coordinates[i, Y_MAX]);
            }
            for (int j = start_j; j <= stop_j; j++)
            {
                g.DrawLine(p, Coordinates[0, j], Coordinates[X_MAX, j]);
            }
        }


        public virtual void UpdateCellRectangle(int i, int j, ref Rectangle r)
        {
            r.Location = Coordinates[i,j];
            // UpdateSize computes the corner point just before calling this, so the box starts at
            // the fresh position; its size is truncated to whole pixels.
            r.Width = (int)DefaultCellWidth;
            r.Height = (int)DefaultCellHeight;
        }

        public override void ActionSelected(List<Point> coordinates)
        {
            HighlightedCoordinates.Clear();
            // The points are copied into this list, so later changes to the caller's list leave
            // the highlight unchanged.
            HighlightedCoordinates.AddRange(coordinates);
        }

        public override void LastActionSelected(List<Point> coordinates)
        {
            LastMoveCoordinates.Clear();
            LastMoveCoordinates.AddRange(coordinates);
        }

        public override void PaintBackground(Graphics g)
        {
            base.PaintBackground(g);
            if (IsPaintGrid)
            {
                // After clearing, the grid is drawn over the whole board with the 2 pixel pen.
                this.PaintGrid(0, X_MAX, 0, Y_MAX, g, this.PenSemiBlack);
            }
        }

        protected virtual void PaintCell(Rectangle rectangle, String[] cell, Graphics g)
        {
            g.DrawRectangle(PenSemiBlack, rectangle);
        }

        public override void PaintForeground(Graphics g)
        {
            if (LastMoveCoordinates != null)
            {
                // The last move is outlined first in grey, so the current highlights, drawn next,
                // sit on top where they overlap.
                foreach (Point loc in LastMoveCoordinates)
                {
                    g.DrawRectangle(GreyPenHiLight, Rectangles[loc.X, loc.Y]);
                }
            }
            if (HighlightedCoordinates != null)
            {
                foreach (Point loc in HighlightedCoordinates)
                {
                    HighlightCell(loc, g);
                }
            }
        }

        public virtual void HighlightCell(Point coord, Graphics g)
        {
            g.DrawRectangle(WhitePenHilight, Rectangles[coord.X, coord.Y]);
        }
        public void UpdateMargin(int height)
        {
            // At or above the 850 base height, the board is unscaled with a 20 pixel margin.
            if (height >= 849.99)
            {
                MARGIN = 20;
                this.ScaleFactor = 1;
                return;
            }

            if (this.BaseHeight < 849.99)
            {
                this.ScaleFactor = 1;
            }
            else
            {
                // Example: BaseHeight 850 and height 680 give ScaleFactor 0.8 and MARGIN 16. A
                // BaseHeight under 850 turns scaling off for smaller windows.
                this.ScaleFactor = height / this.BaseHeight;
            }
            MARGIN = (int)(20 * this.ScaleFactor);
        }

        public override Point GetInitialSize()
        {
            Point result = Point.Empty;
            // With no rows there is no aspect ratio, so the base 700 by 700 size is used.
            if (Y_MAX == 0)
            {
                return base.GetInitialSize();
            }
            // Starts from 850 pixels, capped at the primary screen's height less 10.
            int dimension = 850;
            int maxScreenHeight = Screen.PrimaryScreen.Bounds.Height - 10;
            if (maxScreenHeight < dimension)
            {
                dimension = maxScreenHeight;
            }
            if (X_MAX == Y_MAX) { result.X = result.Y = dimension; }
            else
            {
                // Example for 8 by 6: the factor is about 1.333, so the landscape branch gives 850
                // by 637.
                float factor = (float)X_MAX / Y_MAX;

                if (X_MAX > Y_MAX)
                {//landscape
                    result.X = dimension;
                    result.Y = (int)(dimension / factor);
                }
                else
                {//portrait
                    result.X = (int)(dimension * factor);
                    result.Y = dimension;
                }
            }
            return result;
        }
    }
}
