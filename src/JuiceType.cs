/// <summary>
/// Bit flags with one bit per axis of scale, translation and rotation; the XYZ members combine
/// three bits, e.g. ScaleXYZ 7 = 1|2|4.
/// </summary>
public enum JuiceType
{
    ScaleX = 1,
    ScaleY = 2,
    ScaleZ = 4,
    ScaleXYZ = 7,
    TranslateX = 8,
    TranslateY = 16,
    TranslateZ = 32,
    TranslateXYZ = 56,
    RotationX = 64,
    RotationY = 128,
    RotationZ = 256,
    RotationXYZ = 448,
}
