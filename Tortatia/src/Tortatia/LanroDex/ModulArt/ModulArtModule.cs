/*
 * Holds the settings of one ModulArt module and works out where its mesh bars go across its Width;
 * ModulArtLayoutDrawer draws a bar at each returned position and fills in Dimension.
 */
using Foundation.Canvas;
using Foundation;
using Utils.Core;

namespace Tortatia.MoSystems.ModulArt
{
    /// <summary>
    /// Define un modulo del Sistema ModulArt
    /// </summary>
    public class ModulArtModule
    {
        const float PanelWidth = 2 ;
        public bool Top = false;
        /// <summary>
        /// MeshCount 0 returns an empty list, because GetPositions with count 1 loops zero times;
        /// this also avoids dividing by zero. Otherwise the first bar is at half a mesh width and
        /// the others are the MeshCount-1 inner divisions plus that half. Width 72 and MeshCount 6
        /// give 6, then FixValue of 12, 24, 36, 48 and 60 at spacing 2, each plus 6.
        /// </summary>
        public GenericCollection<float> GetMeshPositions(){
            if(MeshCount == 0) return GetPositions(Width, 1, 2) ;
            GenericCollection<float> Positions = new GenericCollection<float>{ Width/MeshCount/2 } ;
            foreach(var f in GetPositions(Width, MeshCount, PanelWidth)){
                Positions.Add(f + Width/MeshCount/2) ;
            }//foreach f
            return Positions ;
        }//GetMeshPositions

        /// <summary>
        /// Returns the count-1 interior division points of width, each passed through
        /// MathService.FixValue with spacing; a count of 1 or less gives an empty list.
        /// </summary>
        public GenericCollection<float> GetPositions(float width, int count, float spacing){
            GenericCollection<float> Positions = new GenericCollection<float>() ;
            for(int i=1; i<count; i++){
                Positions.Add(MathService.FixValue(width/count*i, spacing)) ;
            }//for i
            return Positions ;
        }//GetPositions

        public Dimension2D Dimension = new Dimension2D() ;
        public int HookCount = 25 ;
        public int MeshCount = 6 ;
        public float Width = 72 ;

    }//class ModulArtModule 
}//ns
