using System;

namespace Valrozo.Documents.Drawing
{
    /// <summary>
    /// Represents the properties of the camera.
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// Gets and sets field/angle of view of camera. Specified in 60,000ths of a degree
        /// </summary>
        public Nullable<Int32> FieldOfView { get; set; }

        /// <summary>
        /// Gets and sets preset camera properties on scene.
        /// </summary>
        public Nullable<PresetCameraType> Preset { get; set; }

        /// <summary>
        /// Gets and sets rotation on the scene.
        /// </summary>
        public Rotation Rotation { get; set; }

        /// <summary>
        /// Gets and sets scene's zoom.
        /// </summary>
        public Nullable<Int32> Zoom { get; set; }
    }
}
