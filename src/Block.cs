/*
 * Holds one cell of a staggered block grid. The constructor places a tile object and picks its
 * texture. It maps the layout code BlockTypeT to a category BlockType, hit points and score, and
 * prepares an eight-frame animation. Each frame the owner calls BlockUpdate, which hides dead
 * blocks and runs the animation. Once a block is marked falling, BlockUpdate shifts it along y and
 * spawns a one-off break effect. The per-frame check flags are cleared at the end of every update
 * and BlockNoFixed is raised, so code that keeps a block fixed must clear that flag before the
 * next update.
 */
using UnityEngine;

public class Block {

    public GameObject BlockGO;
    public Vector3 BlockPos;    
    public int BlockIndx;
    public int BlockIndxX;
    public int BlockIndxY;
    public float BlockIndxMoveY;
    /// <summary>
    /// Scratch flags cleared at the end of every BlockUpdate, so they only hold what was set since
    /// the last update.
    /// </summary>
    public bool BlockCheck;
    public bool BlockCheck1;
    public bool BlockCheck2;
    /// <summary>
    /// Set back to true by every BlockUpdate; if it is still true on the next update, the block
    /// starts falling.
    /// </summary>
    public bool BlockNoFixed;
    public bool BlockDown;
    public bool BlockShake;
    public float BlockShakeTime;
    public float BlockShakeTimer;
    public Vector3 BlockShakePos;
    public bool BlockFreeH;
    public bool BlockFreeF;
    public int BlockGroup;
    public bool BlockInGroup;
    public bool BlockLive;
    public int BlockType;
    public int BlockTypeT;
    /// <summary>
    /// Eight neighbour slots, all null after construction.
    /// </summary>
    public Block[] BlockRound;  
    public float BlockSpeedDown;
    public int life;
    public int score;
    public float BlockH;
    public float BlockW;
    public float BlockTileSize;
    public float BlockAnimProgress;
    public Rect[] BlockRectAnim;    
    public float BlockAnimSpeed;
    public bool BlockAnim;
    public Material BlockAnimMat;
    public GameObject BlockEffect;
    
    /// <summary>
    /// The world position is x, plus h2 on odd rows, and y. With x 3, y 1 and h2 0.5 the tile sits
    /// at (3.5, 1, 0), while even rows get no shift.
    /// </summary>
    public Block(int BlockIndx, int BlockIndxX, int BlockIndxY, int BlockTypeT, int x, int y, float h, float h2) {
        BlockGroup = -1;
        BlockInGroup = false;
        this.BlockTypeT = BlockTypeT;
        BlockTileSize = 0.1f;
        float FinalBlockX = x + ((y % 2) * h2);
        float FinalBlockY = y;
         
        BlockLive = true;
        this.BlockIndx = BlockIndx;
        this.BlockIndxX = BlockIndxX;
        this.BlockIndxY = BlockIndxY;
        BlockPos = new Vector3(FinalBlockX, FinalBlockY, 0);
        BlockW = 0.5f;
        BlockH = 0.5f;
        BlockRound = new Block[8];

        // -1 marks an empty cell. The texture lookup below uses tile 0 for it, while the type stays
        // -1 and life and score stay 0.
        if (BlockTypeT==-1) {
            BlockLive = false;
            BlockType = -1;
        }
        BlockGO = Main.CreateTileBlock("Block" + BlockIndx, BlockW, BlockH, BlockTileSize, Main.mMat.TexBlockUV[BlockLive ? BlockTypeT : 0]);
        BlockGO.transform.position = BlockPos;     
        BlockGO.renderer.material = Main.mMat.MatBlok;     

          // Each run of three consecutive BlockTypeT values shares one BlockType with its life and
          // score. Codes 18 to 20 and 27 get int.MaxValue life, and a code not listed here, such
          // as -1, leaves life and score at 0.
          if (BlockTypeT == 0) {
            BlockType = 0;
            life = 3;
            score = 60;
        }
        if (BlockTypeT == 1) {
            BlockType = 0;
            life = 3;
            score = 60;
        }
        if (BlockTypeT == 2) {
            BlockType = 0;
            life = 3;
            score = 60;
        }
        if (BlockTypeT == 3) {
            BlockType = 1;
            life = 3;
            score = 20;
        }
        if (BlockTypeT == 4) {
            BlockType = 1;
            life = 3;
            score = 20;
        }
        if (BlockTypeT == 5) {
            BlockType = 1;
            life = 3;
            score = 20;
        }
        if (BlockTypeT == 6) {
            BlockType = 2;
            life = 3;
            score = 30;
        }
        if (BlockTypeT == 7) {
            BlockType = 2;
            life = 3;
            score = 30;
        }
        if (BlockTypeT == 8) {
            BlockType = 2;
            life = 3;
            score = 30;
        }
        if (BlockTypeT == 9) {
            BlockType = 3;
            life = 2;
            score = 30;
        }
        if (BlockTypeT == 10) {
            BlockType = 3;
            life = 2;
            score = 30;
        }
        if (BlockTypeT == 11) {
            BlockType = 3;
            life = 2;
            score = 30;
        }
        if (BlockTypeT == 12) {
            BlockType = 4;
            life = 3;
            score = 40;
        }
        if (BlockTypeT == 13) {
            BlockType = 4;
            life = 3;
            score = 40;
        }
        if (BlockTypeT == 14) {
            BlockType = 4;
            life = 3;
            score = 40;
        }
        if (BlockTypeT == 15) {
            BlockType = 5;
            life = 1;
            score = 100;
        }
        if (BlockTypeT == 16) {
            BlockType = 5;
            life = 1;
            score = 100;
        }
        if (BlockTypeT == 17) {
            BlockType = 5;
            life = 1;
            score = 100;
        }
        if (BlockTypeT == 18) {
            BlockType = 6;
            life = int.MaxValue;
            score = 1;
        }
        if (BlockTypeT == 19) {
            BlockType = 6;
            life = int.MaxValue;
            score = 1; 
        }
        if (BlockTypeT == 20) {
            BlockType = 6;
            life = int.MaxValue;
            score = 1;
        }
        if (BlockTypeT == 21) {
            BlockType = 7;
            life = 3;
            score = 1;
        }
        if (BlockTypeT == 22) {
            BlockType = 7;
            life = 3;
            score = 1;
        }
        if (BlockTypeT == 23) {
            BlockType = 7;
            life = 3;
            score = 1;
        }
        if (BlockTypeT == 24) {
            BlockType = 8;
            life = 3;
            score = 50;
        }
        if (BlockTypeT == 25) {
            BlockType = 8;
            life = 3;
            score = 50;
        }
        if (BlockTypeT == 26) {
            BlockType = 8;
            life = 3;
            score = 50;
        }
        if (BlockTypeT == 27) {
            BlockType = 9;
            life = int.MaxValue;
            score = 0;
        }
        // The int overload of Random.Range excludes its maximum, so the animation starts at a
        // random frame from 0 to 6.
        BlockAnimProgress = Random.Range(0, 7);
        BlockAnim = false;       
        BlockAnimSpeed = Random.Range(10f, 15f);        
        BlockAnimMat = new Material(Shader.Find("Unlit/Transparent"));
        BlockSpeedDown = Random.Range(0.1f, 0.2f);       
        //animate        
        BlockRectAnim = new Rect[8];
        // Frames come from texture slots 28 to 35, and BlockAnimate picks among them by rounding
        // BlockAnimProgress.
        BlockRectAnim[0] = Main.mMat.TexBlockUV[28];
        BlockRectAnim[1] = Main.mMat.TexBlockUV[29];
        BlockRectAnim[2] = Main.mMat.TexBlockUV[30];
        BlockRectAnim[3] = Main.mMat.TexBlockUV[31];
        BlockRectAnim[4] = Main.mMat.TexBlockUV[32];
        BlockRectAnim[5] = Main.mMat.TexBlockUV[33];
        BlockRectAnim[6] = Main.mMat.TexBlockUV[34];
        BlockRectAnim[7] = Main.mMat.TexBlockUV[35];
    }

    /// <summary>
    /// BlockNoFixed is tested before it is raised at the end, so a block starts falling on the
    /// first update where nothing cleared the flag since the previous update.
    /// </summary>
    public void BlockUpdate() {
        if (!BlockLive) {
            BlockGO.active = false;
            return;
        }
        BlockGO.active = true;
        BlockAnimate();
        if (BlockNoFixed) {
            BlockDown = true;
        }
        if (BlockDown) {
            BlockDownMove(BlockSpeedDown);
            // BlockAnim is still false only on the first falling update, so the break effect is
            // spawned once. Types above 5 get none, and the effect material is taken from
            // MatEffect at index BlockType.
            if (!BlockAnim) {
                if (BlockType <= 5) {
                    BlockEffect = (GameObject)Object.Instantiate(Resources.Load("Effects/eBlockbreak"));
                    BlockEffect.renderer.material = Main.mMat.MatEffect[BlockType];
                    BlockEffect.renderer.material.shader = Shader.Find("Unlit/Transparent");
                    BlockEffect.transform.position = BlockPos;
                }
            }
            BlockAnim = true;
        }
        BlockCheck = false;
        BlockCheck1 = false;
        BlockCheck2 = false;
        BlockNoFixed = true;
    }

    /// <summary>
    /// Damaged looks are reached step by step: 21 to 23 become 36 to 38 at life 2, then 39 to 41 at
    /// life 1, while 24 to 26 jump to 42 to 44 at life 1. For example, 22 becomes 37 at life 2 and
    /// 40 at life 1. A block still at 21 when first called with life 1 keeps its texture, so this
    /// must run at each life step; other types only reapply their current texture.
    /// </summary>
    public void UpdateTex() {
        if (life == 2) {
            if (BlockTypeT == 21) {
                BlockTypeT = 36;
            }
            if (BlockTypeT == 22) {
                BlockTypeT = 37;
            }
            if (BlockTypeT == 23) {
                BlockTypeT = 38;
            }
        }
        if (life == 1) {
            if (BlockTypeT == 36) {
                BlockTypeT = 39;
            }
            if (BlockTypeT == 37) {
                BlockTypeT = 40;
            }
            if (BlockTypeT == 38) {
                BlockTypeT = 41;
            }
            if (BlockTypeT == 24) {
                BlockTypeT = 42;
            }
            if (BlockTypeT == 25) {
                BlockTypeT = 43;
            }
            if (BlockTypeT == 26) {
                BlockTypeT = 44;
            }
        }
        Main.SetTileTex(BlockGO, Main.mMat.TexBlockUV[BlockTypeT]);
    }
    public void BlockAnimate() {
        if (!BlockAnim) {
            return;
        }

        // Progress grows by Main.Timer times BlockAnimSpeed, for example 0.02 x 12 = 0.24 per
        // update. Rounding lets values from 6.5 up to 7 select frame 7, and at 7 or more it wraps
        // to 0 without drawing that update.
        if (BlockAnimProgress < 7) {
            Main.SetTileTex(BlockGO, BlockRectAnim[(int)Mathf.Round(BlockAnimProgress)]);
            BlockAnimProgress += Main.Timer * BlockAnimSpeed;
        } else {
            BlockAnimProgress = 0;
        }
    } 

    /// <summary>
    /// Only flags the block; the next BlockUpdate deactivates its object.
    /// </summary>
    public void BlockDowned() {
        BlockLive = false;
    }   

    public void BlockShock() {
        for (int i = 0; i < 6; i++) {
        }
    }

    public void BlockDownMove(float BlockMoveY) {
        // Positive values increase y, and the GameObject is moved to match right away.
        BlockPos.y += BlockMoveY;
        BlockGO.transform.position = BlockPos;
    }

    public void BlockSetPos(Vector3 MapBlockPos, float BlockMoveY) {
        // Adds both the offset and the y shift to the stored position, so repeated calls
        // accumulate rather than set an absolute place.
        BlockPos += MapBlockPos;
        BlockPos.y += BlockMoveY;        
        BlockGO.transform.position = BlockPos;
    }
    public void BlockMoveY(float BlockMoveY) {
        BlockPos.y += BlockMoveY;
        BlockGO.transform.position = BlockPos;
    }
}
