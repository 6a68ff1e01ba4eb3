/*
 * Runs the edge-creating form as the application's main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace AddingEdgesWithFixedVertices
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new CreatingEdgesOnFixedVerticesForm());
        }
    }
}
