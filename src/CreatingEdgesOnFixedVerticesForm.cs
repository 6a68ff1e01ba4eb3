/*
 * Draws six vertices at fixed positions and lets the user join them by clicking one vertex and
 * then another, recording each edge in an adjacency matrix. Clicks update the selection fields,
 * completed pairs go to AddEdge, and Invalidate triggers OnPaint, which redraws every edge and
 * vertex from the matrix and selection. The matrix is sized from vertexPositions, so the list must
 * be complete before CreateAdjacencyMatrix runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AddingEdgesWithFixedVertices
{
    public partial class CreatingEdgesOnFixedVerticesForm : Form
    {
        /// <summary>
        /// Circle diameter; the hit radius of 20 and the -20 drawing offsets are half of it, so
        /// they must change together.
        /// </summary>
        private const int vertexWidth = 40;
        private int[,] adjacencyMatrix;
        /// <summary>
        /// -1 means no vertex is selected. Both fields are reset right after an edge is added, so
        /// only firstVertex is ever outlined.
        /// </summary>
        private int secondVertex = -1;
        private int firstVertex = -1;
        private List<Point> vertexPositions = new List<Point>
        {
            new Point(165, 242), new Point(288, 125), new Point(621, 125),
            new Point(735, 242), new Point(621, 375), new Point(288, 375)
        };
        private bool isDirected = false;
        private bool isWeighted = false;

        public CreatingEdgesOnFixedVerticesForm()
        {
            InitializeComponent();
            this.MouseClick += new MouseEventHandler(IsVertex);
            CreateAdjacencyMatrix();
        }

        private void CreateAdjacencyMatrix()
        {
            var verticesCount = vertexPositions.Count;
            adjacencyMatrix = new int[verticesCount, verticesCount];
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Edges are drawn before vertices so the filled circles cover the line ends.
            DrawEdges(e.Graphics);
            DrawVertices(e.Graphics);
        }

        private void DrawVertices(Graphics g)
        {
            // The label is one-based while j is the list index, so index 0 shows "1".
            int i = 1;
            Brush br = new SolidBrush(Color.Black);
            Font font = new Font("Arial", 12);
            Brush fontBrush = new SolidBrush(Color.White);
            StringFormat drawFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            Pen p_fv = new Pen(Color.Red, 3);
            for (int j = 0; j < vertexPositions.Count; j++)
            {
                var point = vertexPositions[j];
                g.FillEllipse(br, point.X - 20 , point.Y - 20, vertexWidth, vertexWidth);
                g.DrawString(i.ToString(), font, fontBrush, point.X, point.Y, drawFormat);
                if(j == firstVertex || j == secondVertex)
                {
                    g.DrawEllipse(p_fv, point.X - 20, point.Y - 20, vertexWidth, vertexWidth);
                }
                i++;
            }
            br.Dispose(); font.Dispose(); fontBrush.Dispose(); drawFormat.Dispose(); p_fv.Dispose();
        }

        private void DrawEdges(Graphics g)
        {
            Pen p = new Pen(Color.Black, 7);
            for (int i = 0; i < adjacencyMatrix.GetLength(0); i++)
            {
                // Starting j at i reads only the upper triangle plus the diagonal, so a mirrored
                // undirected edge is drawn once.
                for (int j = i; j < adjacencyMatrix.GetLength(1); j++)
                    if (adjacencyMatrix[i, j] > 0)
                        g.DrawLine(p, vertexPositions[i], vertexPositions[j]);
            } 
            p.Dispose();
        }
        private void IsVertex(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < vertexPositions.Count; i++)
            {
                Point point = this.vertexPositions[i];
                float dx = (e.X - point.X);
                float dy = (e.Y - point.Y);
                var r = (float)Math.Sqrt(dx * dx + dy * dy);
                // Only the first vertex hit is handled. A click outside every circle changes
                // nothing and causes no repaint.
                if (r <= 20)
                {                
                    // Clicking the selected vertex again leaves it selected. Example: clicking
                    // index 1, then index 4, sets [1,4] and [4,1] and clears the selection.
                    if (firstVertex == -1)
                    {
                        firstVertex = i;
                    }
                    else if (firstVertex != i)
                    {
                        secondVertex = i;
                        AddEdge(firstVertex, secondVertex);
                        firstVertex = -1;
                        secondVertex = -1;
                    }
                    this.Invalidate();
                    return;
                }
            }
        }
        private void AddEdge(int from, int to)
        {
            var edgeWeight = isWeighted ? 1 : 1;
            adjacencyMatrix[from, to] = edgeWeight;
            // For undirected graphs the symmetric cell is also set.
            if (!isDirected)
            {
                adjacencyMatrix[to, from] = edgeWeight;
            }
        }
    }
}
