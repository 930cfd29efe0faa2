/*
 * Contract for brush-paintable objects: begin, paint with point, size, strength and color, then
 * end.
 */
using UnityEngine;

namespace Ferr
{
    public interface IBlendPaintable
    {
        bool OverridePainting { get; }

        void OnPaint(Vector3 aBrushPoint, float aBrushSize, float aBrushStrength, Color aColor);
        bool OnSetPaintObject();
        void OnBeginPaint();
        void OnEndPaint();
    }
}
