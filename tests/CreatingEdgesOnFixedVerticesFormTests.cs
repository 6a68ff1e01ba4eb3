/*
 * Drives the form through a subclass that shows it on screen, raises left clicks at the six fixed
 * vertex centres and samples pixels, either from the screen or from an offscreen OnPaint. Each
 * test builds a new form inside a using block, so no selection or edges carry over between tests.
 * Every click is followed by pumping messages, so the repaint lands before the pixel checks read
 * the screen.
 */
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AddingEdgesWithFixedVertices
{
    // Shows the form as the program does, clicks through its MouseClick wiring and reads the screen.
    public class CreatingEdgesOnFixedVerticesFormTests
    {
        /// <summary>
        /// Subclassing gives the tests access to the protected OnMouseClick and OnPaint.
        /// </summary>
        class ShownForm : CreatingEdgesOnFixedVerticesForm
        {
            /// <summary>
            /// The form has to be visible and painted before any pixel is read from the screen.
            /// </summary>
            public ShownForm() { Show(); Pump(); }

            public void ClickAt(int x, int y)
            {
                // Calling OnMouseClick raises the MouseClick event, so the form's own handler runs
                // as it would for a real click.
                OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Pump();
            }

            public Color PixelAt(int x, int y)
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(bitmap))
                {
                    // CopyFromScreen reads whatever is on screen at that point, so a window
                    // covering the form would change the result.
                    g.CopyFromScreen(PointToScreen(new Point(x, y)), Point.Empty, new Size(1, 1));
                    return bitmap.GetPixel(0, 0);
                }
            }

            // Paints the form through OnPaint into a white bitmap, the way a repaint hands it its Graphics.
            public Color PaintedPixelAt(int x, int y)
            {
                using (var bitmap = new Bitmap(ClientSize.Width, ClientSize.Height))
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                    return bitmap.GetPixel(x, y);
                }
            }

            static void Pump()
            {
                // Twenty rounds of DoEvents with 10 ms pauses give about 200 ms for queued paint
                // messages to be handled.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            }
        }

        /// <summary>
        /// Vertex centres in client coordinates, indexed 0 to 5 by the tests; messages print them
        /// as 1 to 6.
        /// </summary>
        static readonly Point[] Vertices =
        {
            new Point(165, 242), new Point(288, 125), new Point(621, 125),
            new Point(735, 242), new Point(621, 375), new Point(288, 375)
        };

        /// <summary>
        /// Channel thresholds instead of exact colours let slightly off shades still count.
        /// </summary>
        static bool IsBlack(Color c) => c.R < 60 && c.G < 60 && c.B < 60;
        static bool IsRed(Color c) => c.R > 200 && c.G < 60 && c.B < 60;

        static void Click(ShownForm form, int vertex) => form.ClickAt(Vertices[vertex].X, Vertices[vertex].Y);

        /// <summary>
        /// Samples 20 pixels left of the centre, where the red outline is expected.
        /// </summary>
        static bool Outlined(ShownForm form, int vertex) => IsRed(form.PixelAt(Vertices[vertex].X - 20, Vertices[vertex].Y));

        /// <summary>
        /// Samples the segment's midpoint using integer division; for vertices 0 and 1 that is
        /// (226, 183).
        /// </summary>
        static bool EdgeDrawn(ShownForm form, int a, int b) =>
            IsBlack(form.PixelAt((Vertices[a].X + Vertices[b].X) / 2, (Vertices[a].Y + Vertices[b].Y) / 2));

        // The jobs

        [Fact]
        public void StartShowsSixBlackVerticesAndNoEdge()
        {
            using (var form = new ShownForm())
            {
                for (int v = 0; v < Vertices.Length; v++)
                {
                    // A point 15 pixels below the centre is expected to lie inside the black
                    // vertex, both on screen and when painted offscreen.
                    Assert.True(IsBlack(form.PixelAt(Vertices[v].X, Vertices[v].Y + 15)), "vertex " + (v + 1));
                    Assert.True(IsBlack(form.PaintedPixelAt(Vertices[v].X, Vertices[v].Y + 15)), "painted vertex " + (v + 1));
                    Assert.False(Outlined(form, v));
                }
                Assert.False(EdgeDrawn(form, 0, 1));
            }
        }

        [Fact]
        public void ClickOnVertexOutlinesItInRed()
        {
            using (var form = new ShownForm())
            {
                Click(form, 0);
                Assert.True(Outlined(form, 0));
                Assert.False(Outlined(form, 1));
            }
        }

        [Fact]
        public void ClickOnSecondVertexDrawsEdgeAndClearsOutline()
        {
            using (var form = new ShownForm())
            {
                Click(form, 0);
                Click(form, 1);
                Assert.True(EdgeDrawn(form, 0, 1));
                Assert.False(Outlined(form, 0));
                Assert.False(Outlined(form, 1));
            }
        }

        // The rules the jobs rest on

        [Fact]
        public void ClickHitsOnlyWithinTwentyPixelsOfTheCentre()
        {
            using (var form = new ShownForm())
            {
                // The hit radius includes exactly 20 pixels: 21 to the left misses, while 20
                // selects the vertex.
                form.ClickAt(Vertices[0].X - 21, Vertices[0].Y);
                Assert.False(Outlined(form, 0));
                form.ClickAt(Vertices[0].X - 20, Vertices[0].Y);
                Assert.True(Outlined(form, 0));
            }
        }

        [Fact]
        public void SameVertexTwiceAddsNoSelfLoopAndStaysSelected()
        {
            using (var form = new ShownForm())
            {
                Click(form, 0);
                Click(form, 0);
                Assert.True(Outlined(form, 0));
                // Reads the private adjacencyMatrix field by reflection, so renaming that field
                // makes this test fail.
                var matrix = (int[,])typeof(CreatingEdgesOnFixedVerticesForm)
                    .GetField("adjacencyMatrix", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The diagonal staying 0 shows that clicking the same vertex twice adds no
                // self-loop.
                Assert.Equal(0, matrix[0, 0]);
            }
        }

        [Fact]
        public void EdgeIsStoredBothWaysAndEarlierEdgesStay()
        {
            using (var form = new ShownForm())
            {
                // Edges are drawn from the upper triangle, so an edge added from the higher
                // vertex shows only through its mirrored entry.
                Click(form, 1);
                Click(form, 0);
                Click(form, 3);
                Click(form, 2);
                Assert.True(EdgeDrawn(form, 0, 1));
                Assert.True(EdgeDrawn(form, 2, 3));
            }
        }
    }
}
