/*
 * Wraps a native mesh: the constructor allocates 24 native bytes, builds the mesh there from hPtr
 * and keeps the pointer, or null if that allocation returned null.
 */
using System;

namespace Quadato.DorvaLix.DataModel.E3D
{
public class Mesh
{
    private unsafe MeshHandle* m_pMesh;

    internal unsafe Mesh(MeshHandle* hPtr)
    {
      MeshHandle* objectHeader = (MeshHandle*) Module.operator_new(24UL);
      bool succeeded = false;
      MeshHandle* meshPtr;
      try
      {
        if ((IntPtr) objectHeader != IntPtr.Zero)
        {
          // If Mesh_new throws, succeeded stays false and the finally frees the 24-byte block.
          meshPtr = Module.Mesh_new(objectHeader, hPtr);
          succeeded = true;
        }
        else
        {
          meshPtr = null;
          succeeded = true;
        }
      }
      finally
      {
        if (!succeeded)
          Module.operator_delete(objectHeader, 24UL);
      }
      this.m_pMesh = meshPtr;
    }
}
}
