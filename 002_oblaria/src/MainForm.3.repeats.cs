// Repeats of declarations from MainForm.3.cs whose twins in the other source folder are built.
// Moved here unchanged; oblaria.csproj keeps *.repeats.cs out of the build (see README).
namespace oblaria
{
partial class MainForm
{


        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
}
}
