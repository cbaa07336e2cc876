/*
 * Draws a frame: four uprights at the corners of a Width by Depth rectangle, horizontal crosses at
 * z 10 and z Height-1, and sway braces. The three part objects are reused, and each SetSize holds
 * for all Render calls after it until the next SetSize, so the order of SetSize and Render calls
 * decides each part's size.
 */
using Foundation.Drawing3D;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtFrame : Tortatia.MoParts.Part
    {
        public override void Render(IDrawer3D G3D)
        {
            ModulArtUpRight modulArtUpRight = new ModulArtUpRight();
            ModulArtCross modulArtCross     = new ModulArtCross();
	        SwayBrace     swayBrace         = new SwayBrace();

            modulArtUpRight.SetSize(0, 0, Height);
	        modulArtUpRight.Render(G3D,0    , 0    , 0); 
	        modulArtUpRight.Render(G3D,Width, 0    , 0);          
	        modulArtUpRight.Render(G3D,Width, Depth, 0);          
	        modulArtUpRight.Render(G3D,0    , Depth, 0);           
          
	        // Crosses are 2 shorter than their span and start at offset 1, so Depth 24 gives a
	        // 22-long cross from 1 to 23. The last Render argument is 90 for the Depth-side runs
	        // and 0 for the Width-side runs.
	        modulArtCross.SetSize(Depth-2, 0, 0);
	        modulArtCross.Render(G3D,0    , 1,  10        ,0      ,0 ,90);
	        modulArtCross.Render(G3D,0    , 1,  Height-1  ,0      ,0 ,90);                 
	        modulArtCross.Render(G3D,Width, 1,  10        ,0      ,0 ,90);		          
	        modulArtCross.Render(G3D,Width, 1,  Height-1  ,0      ,0 ,90);		           
	        modulArtCross.SetSize(Width-2, 0, 0);		      
	        modulArtCross.Render(G3D,1    , Depth ,10          ,0      ,0 ,0);		          
	        modulArtCross.Render(G3D,1    , Depth ,Height-1    ,0      ,0 ,0);		          
	        modulArtCross.Render(G3D,1    , 0     ,Height-1    ,0      ,0 ,0);
          
	        //SwayINTERMEDIARE SWAY BRACE           
	        swayBrace.SetSize(Depth,0, Height-9);		   
	        // These braces start at z 9 and are sized Height-9, so they reach up to Height.
	        swayBrace.Render(G3D,0      , Depth ,9          ,0      ,0 ,-90);
 	        swayBrace.Render(G3D,Width  , Depth ,9          ,0      ,0 ,-90);                     
          
	        swayBrace.SetSize(Width,0, Height-9);		   
	        swayBrace.Render(G3D,0      , Depth ,9          ,0      ,0 ,0);
                   
	        //BOTTOM SWAY BRACE           
	        swayBrace.SetSize(Width,0, Depth);		   
	        swayBrace.Render(G3D,0      , 0 ,Height-1   ,-90    ,0 ,0);
        }
    }
}
