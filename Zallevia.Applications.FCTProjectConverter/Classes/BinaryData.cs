namespace Zallevia.Applications.FCTProjectConverter.Classes
{
    /// <summary>
    /// This struct contains all binary data that is required to determine
    /// the correct results for <code>FCTAssemblyGroupsDataFile.GetMotorIdentification()</code>,
    /// <code>FCTAssemblyGroupsDataFile.GetAxisIdentification()</code> and
    /// <code>FCTAssemblyGroupsDataFile.GetGearIdentification()</code>.
    /// </summary>
    public struct BinaryData
    {
        /// <summary>
        /// The main identification part of the motor.
        /// </summary>
        public int MotorIdentification;
        /// <summary>
        /// The main identification part of the axis.
        /// </summary>
        public int AxisIdentification;
        /// <summary>
        /// The main identification part of the gear.
        /// </summary>
        public int GearIdentification;
        /// <summary>
        /// The axis setup.
        /// </summary>
        public byte AxisSetup;
        /// <summary>
        /// Whether the axis has a parallel mount.
        /// </summary>
        public bool ParallelMountPresent;
        /// <summary>
        /// The mounting-kit identification.
        /// </summary>
        public byte MountingKitIdentification;
        /// <summary>
        /// The connection-shaft identification.
        /// </summary>
        public byte ConnectionShaftIdentification;
    }
}
