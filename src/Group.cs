/*
 * Collects blocks into a numbered group: adding a block tags it with the group index and records
 * its grid cell. The group can draw debug lines through its members in the order added, or make
 * them all fall at once with an explosion at each.
 */
using UnityEngine;

public class Group {
    public int GroupIndx;  
    public BlockStruct[] GroupBlock;
    public int GroupBlockCount;
    public Color GroupColor;
    public int GroupType;


    public struct BlockStruct {
        public Block bBlock;
        public int bBlockX;
        public int bBlockY;
    };


    public Group(int GroupIndx) {
        GroupBlockCount = 0;
        this.GroupIndx = GroupIndx;
        GroupBlock = new BlockStruct[1000];
        // Three random values become the red, green and blue of the opaque debug line color.
        float H = UnityEngine.Random.value;
        float S = UnityEngine.Random.value;
        float V = UnityEngine.Random.value;
        GroupColor = new Color(H, S, V, 1f);        
    }
    public void GroupAddBlock(Block bBlock) {
        bBlock.BlockGroup = GroupIndx;
        bBlock.BlockInGroup = true;
        GroupBlock[GroupBlockCount].bBlock = bBlock;
        GroupBlock[GroupBlockCount].bBlockX = bBlock.BlockIndxX;
        GroupBlock[GroupBlockCount].bBlockY = bBlock.BlockIndxY;
        // Fixed capacity: once the count reaches 999, further adds overwrite slot 999 and the
        // count stays there.
        if (GroupBlockCount < GroupBlock.Length - 1) {
            GroupBlockCount++;
        }
    }
    public void GroupDraw() {
        for (int i = 0; i < GroupBlockCount; i++) {
            if (i + 1 < GroupBlockCount) {
            // Links each member to the next one added, so a group of n blocks draws n - 1
            // segments.
            Debug.DrawLine(GroupBlock[i].bBlock.BlockPos, GroupBlock[i + 1].bBlock.BlockPos, GroupColor);
            }
        }
    }
   
    public void GroupBlockOff() {
        // Each member is updated right away, so a live block moves, starts its animation and may
        // spawn its break effect within this call.
        for (int i = 0; i < GroupBlockCount; i++) {
            GroupBlock[i].bBlock.BlockDown = true;
            GroupBlock[i].bBlock.BlockUpdate();
            Main.gGame.ExplosionSet(GroupBlock[i].bBlock.BlockPos, 22);
        }
    }

}
