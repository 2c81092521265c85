public enum InputType
{
    normal,
    // hardware reads the same axes as normal: LayoutSetup sets hardware, MnInput reads normal.
    hardware = normal,
    gyro,
    other
}
