/*
 * Simulates a one-dimensional wave travelling down a pile split into num segments, stepping
 * through time and returning the force and velocity at the top. CmpWave runs the time loop. For
 * each input sample, CmpBrideDex sweeps the nodes from top to bottom: CmpTNode handles the top,
 * CmpMNode the interior nodes and CmpBNode the toe. Each solves the two travelling-wave relations
 * with its neighbours. CmpSR gives the shaft resistance and CmpBR the toe resistance, both using a
 * quake and a plastic set carried over from the previous step. Two node arrays swap roles every
 * step.
 */
namespace GARNOMEX
{
    /// <summary>
    /// Shaft resistance for one node in one time step. GetCR and GetUp return the results of the
    /// most recent Comp call, so Comp must run first.
    /// </summary>
    public class CmpSR
    {
        private static char ModelFlag = 'S';
        private float ThisR;
        private float ThisUp;
        /// <summary>
        /// Upl is the node's plastic set from the previous step. The new set is found first because
        /// the static part depends on it, and the damping part depends on the static part. The
        /// stored total is static plus damping.
        /// </summary>
        public void Comp(float U, float Upl, float V, PileData thisNode)
        {
            float Ru, Up, Rd, Rc;
            Up = CompUp(U, Upl, thisNode.Qk);
            Ru = CompRs(U, Up, thisNode.Qk, thisNode.Ru);
            Rd = CompRd(V, thisNode.js, Ru);
            Rc = Ru + Rd;
            ThisR = Rc;
            ThisUp = Up;
        }

        public float GetCR()
        {
            return ThisR;
        }

        public float GetUp()
        {
            return ThisUp;
        }

        /// <summary>
        /// Static resistance grows linearly with the elastic offset U - Up, reaching Ru at an
        /// offset of Qk and -Ru at -Qk. Example with Ru = 1000 and Qk = 2: an offset of 1 gives
        /// 500, and an offset of 2 gives 1000. CompUp already keeps the offset within plus or minus
        /// Qk, so the caps only act at the bounds.
        /// </summary>
        private float CompRs(float U, float Up, float Qk, float Ru)
        {
            float Rs;
            if (U - Up > 0)
            {
                if (U - Up < Qk)
                {
                    Rs = Ru * (U - Up) / Qk;
                }
                else
                {
                    Rs = Ru;
                }
            }
            else if (U - Up > -Qk)
            {
                Rs = Ru * (U - Up) / Qk;
            }
            else
            {
                Rs = -Ru;
            }
            return Rs;
        }
        /// <summary>
        /// Damping is velocity times js times the magnitude of the static resistance, so its sign
        /// follows V alone. A node with zero static resistance gets no damping.
        /// </summary>
        private float CompRd(float V, float js, float Rs)
        {
            float AbsRs = Rs > 0 ? Rs : -Rs;
            return V * js * AbsRs;
        }
        /// <summary>
        /// The plastic set moves only when U leaves the band Upl ± Qk, and then it trails U by
        /// exactly Qk. Example: Upl = 0, Qk = 2, U = 3 gives Up = 1. A later U of 2.5 stays inside
        /// 1 ± 2, so Up remains 1.
        /// </summary>
        private float CompUp(float U, float Upl, float Qk)
        {
            float Up;
            if (U - Upl > Qk)
            {
                Up = U - Qk;
            }
            else if (U - Upl < -Qk)
            {
                Up = U + Qk;
            }
            else
            {
                Up = Upl;
            }
            return Up;
        }
    }

    /// <summary>
    /// Toe resistance, built like CmpSR but with a gap that must close before the toe carries load,
    /// and with no tension. ModelFlag is static, so SetModelSmith and SetModelImprove change it for
    /// every instance at once.
    /// </summary>
    public class CmpBR
    {
        private static char ModelFlag = 'S';
        private float ThisR;
        private float ThisUpB;
        /// <summary>
        /// UpBl is the toe's plastic set from the previous step. It is carried through CmpBNode,
        /// CmpBrideDex and CmpWave rather than stored in a CNode.
        /// </summary>
        public void Comp(float U, float UpBl, float V, PBData Node)
        {
            float Ru, Up, Rd, Rc;
            Up = CompUpB(U, UpBl, Node.Qk, Node.Gap);
            Ru = CompRs(U, Up, Node.Qk, Node.Ru, Node.Gap);
            Rd = CompRd(V, Node.js, Node.jp, Ru);
            Rc = Ru + Rd;
            ThisR = Rc;
            ThisUpB = Up;
        }
        public float GetCR()
        {
            return ThisR;
        }
        public float GetUpB()
        {
            return ThisUpB;
        }
        public static void SetModelSmith()
        {
            ModelFlag = 'S';
        }
        public static void SetModelImprove()
        {
            ModelFlag = 'I';
        }
        public static char GetModel()
        {
            return ModelFlag;
        }

        /// <summary>
        /// Works on the offset U - UpB - GAP. An offset of zero or below gives no force, an offset
        /// above Qk gives Ru, and between the two the force grows linearly. Example: GAP = 1, Qk =
        /// 2, Ru = 600, UpB = 0, U = 2 gives an offset of 1 and a force of 300.
        /// </summary>
        private float CompRs(float U, float UpB, float Qk, float Ru, float GAP)
        {
            float Rs;
            if (U - UpB - GAP <= 0)
            {
                Rs = 0;
            }
            else if (U - UpB - GAP > Qk)
            {
                Rs = Ru;
            }
            else
            {
                Rs = Ru * (U - UpB - GAP) / Qk;
            }
            return Rs;
        }
        /// <summary>
        /// For V of zero or more, damping scales with the static toe force, so an unloaded toe gets
        /// none. For negative V, jp is added to the damping factor, so damping acts even when the
        /// static force is zero.
        /// </summary>
        private float CompRd(float V, float js, float jp, float Rs)
        {
            float Rd;
            if (V >= 0)
            {
                Rd = Rs * js * V;
            }
            else
            {
                Rd = (Rs * js + jp) * V;
            }
            return Rd;
        }

        /// <summary>
        /// Until U reaches the gap, the set is reset to zero. Beyond the quake band the set
        /// advances so the offset equals Qk. If U drops back far enough that the offset would be
        /// negative, the set follows it down so the offset becomes zero. Otherwise the previous set
        /// is kept.
        /// </summary>
        private float CompUpB(float U, float UpBl, float Qk, float GAP)
        {
            float UpB;
            if (U < GAP)
            {
                UpB = 0;
            }
            else if (U - UpBl - GAP > Qk)
            {
                UpB = U - GAP - Qk;
            }
            else if (U - UpBl - GAP < 0)
            {
                UpB = U - GAP;
            }
            else
            {
                UpB = UpBl;
            }
            return UpB;
        }
    }

    /// <summary>
    /// One interior node for one step. GetNode returns the node that Comp filled, which is a new
    /// object for each CmpMNode.
    /// </summary>
    public class CmpMNode
    {
        private CNode ThisOne;
        public CmpMNode()
        {
            ThisOne = new CNode();
        }
        /// <summary>
        /// The order matters: velocity and force come first, then displacement from the new
        /// velocity, then resistance from both. Nodel is this same node at the previous step and
        /// supplies the old displacement, velocity and plastic set.
        /// </summary>
        public void Comp(CNode NodeL, CNode NodeR, CNode Nodel, float Zn, float x, float T, PileData ThisNode)
        {
            CmpNodeFV(NodeL, NodeR, ThisNode.Z, Zn, x);
            CompU(Nodel.U, ThisOne.V, Nodel.V, T);
            CompR(ThisOne.U, Nodel.Up, ThisOne.V, ThisNode);
        }
        public CNode GetNode()
        {
            return ThisOne;
        }
        /// <summary>
        /// NodeL is the node above, already computed for this step, and NodeR is the node below,
        /// taken from the previous step. Z·V + F from above and Zn·V − F from below, each reduced
        /// by resistance times x, are solved together for V and F. Example: Z = Zn = 2, NodeL V = 1
        /// and F = 2, NodeR all zero and no resistance give V = 4/4 = 1 and F = 8/4 = 2, so the
        /// wave passes through unchanged.
        /// </summary>
        private void CmpNodeFV(CNode NodeL, CNode NodeR, float Z, float Zn, float x)
        {
            float V, F;
            V = (Z * NodeL.V + NodeL.F + (Zn * NodeR.V - NodeR.F) - (NodeL.R + NodeR.R) * x) / (Z + Zn);
            F = (Zn * (Z * NodeL.V + NodeL.F) - Z * (Zn * NodeR.V - NodeR.F) - (Zn * NodeL.R - Z * NodeR.R) * x) / (Z + Zn);
            ThisOne.F = F;
            ThisOne.V = V;
        }
        /// <summary>
        /// Trapezoid rule: the displacement is the previous displacement plus the mean of the old
        /// and new velocity times the step T.
        /// </summary>
        private void CompU(float Ul, float V, float Vl, float T)
        {
            float U;
            U = Ul + (V + Vl) * T / 2;
            ThisOne.U = U;
        }
        private void CompR(float U, float Upl, float V, PileData thisNode)
        {
            CmpSR cmpSR = new CmpSR();
            cmpSR.Comp(U, Upl, V, thisNode);
            ThisOne.R = cmpSR.GetCR();
            ThisOne.Up = cmpSR.GetUp();
        }
    }

    /// <summary>
    /// The top node for one step. The flag passed to Comp selects whether the imposed top value is
    /// a force or a velocity.
    /// </summary>
    public class CmpTNode
    {
        private CNode TopOne = new CNode();
        public void Comp(float FV, CNode NodeR, CNode Nodel, PileData ThisOne, float Zn, float T, float x, int flag)
        {
            CmpNodeFV(FV, NodeR, Zn, x, flag);
            CompU(Nodel.U, TopOne.V, Nodel.V, T);
            CompR(TopOne.U, Nodel.Up, TopOne.V, ThisOne);
        }
        public CNode GetTop()
        {
            return TopOne;
        }
        /// <summary>
        /// Only the wave from below reaches the top, so one given value fixes the other through
        /// Zn·V − F. With flag 0, FV is the force and V follows from it. Otherwise FV is the
        /// velocity and F follows from the same relation rearranged. Example: Zn = 2, a force of 4
        /// and a node below at rest with no resistance give V = 2.
        /// </summary>
        private void CmpNodeFV(float FV, CNode NodeR, float Zn, float x, int flag)
        {
            float V, F;
            if (flag == 0)
            {
                F = FV;
                V = (FV + (Zn * NodeR.V - NodeR.F) - NodeR.R * x) / Zn;
            }
            else
            {
                F = Zn * FV - (Zn * NodeR.V - NodeR.F) + NodeR.R * x;
                V = FV;
            }
            TopOne.F = F;
            TopOne.V = V;
        }
        private void CompU(float Ul, float V, float Vl, float T)
        {
            float U;
            U = Ul + (V + Vl) * T / 2;
            TopOne.U = U;
        }
        private void CompR(float U, float Upl, float V, PileData ThisOne)
        {
            CmpSR cmpSR = new CmpSR();//计算侧A阻
            cmpSR.Comp(U, Upl, V, ThisOne);
            TopOne.R = cmpSR.GetCR();
            TopOne.Up = cmpSR.GetUp();
        }
    }

    /// <summary>
    /// The toe node. Its force depends on its displacement and velocity, and those in turn depend
    /// on the force, so Comp repeats the update it times.
    /// </summary>
    public class CmpBNode
    {
        private float ThisUpB;
        private CNode BottomOne = new CNode();
        /// <summary>
        /// The first guess for velocity is the velocity of the node above. Each pass integrates U
        /// from the current guess, gets the toe force from CmpBR, then solves the wave from above
        /// for a new V. The toe set from the last pass is kept for GetUpB, and shaft resistance is
        /// computed once after the loop. If it is zero, the loop never runs and V, U and F stay
        /// zero.
        /// </summary>
        public void Comp(CNode NodeL, CNode Nodel, float UpBl, float Z, float x, float T, PBData Bottom, PileData BtmSide, int it)
        {
            float V = NodeL.V;//赋初值

            for (int i = 0; i < it; i++)
            {
                CompU(Nodel.U, V, Nodel.V, T);
                CmpNodeF(V, UpBl, BottomOne.U, Bottom);
                CmpNodeV(BottomOne.F, NodeL, Z, x);
                V = BottomOne.V;
            }
            CmpNodeR(BottomOne.U, Nodel.Up, BottomOne.V, BtmSide);
        }
        public CNode GetBottom()
        {
            return BottomOne;
        }
        public float GetUpB()
        {
            return ThisUpB;
        }
        /// <summary>
        /// Solves the relation Z·V + F coming from the node above for V, given the toe force F.
        /// </summary>
        private void CmpNodeV(float F, CNode NodeL, float Z, float x)
        {
            float V;
            V = (Z * NodeL.V + NodeL.F - NodeL.R * x - F) / Z;
            BottomOne.V = V;
        }
        private void CmpNodeF(float V, float UpBl, float U, PBData Bottom)
        {
            CmpBR bBR = new CmpBR();
            bBR.Comp(U, UpBl, V, Bottom);
            BottomOne.F = bBR.GetCR();
            ThisUpB = bBR.GetUpB();
        }
        private void CompU(float Ul, float V, float Vl, float T)
        {
            float U;
            U = Ul + (V + Vl) * T / 2;
            BottomOne.U = U;
        }
        private void CmpNodeR(float U, float Upl, float V, PileData BtmSide)
        {
            CmpSR cSR = new CmpSR();
            cSR.Comp(U,Upl,V,BtmSide);
            float R, Up;
            R = cSR.GetCR();
            Up = cSR.GetUp();
            BottomOne.R = R;
            BottomOne.Up = Up;
        }
    }

    public class CmpBrideDex
    {
        private float ThisUpB;
        /// <summary>
        /// Computes one time step. Nodes are filled in increasing order because each interior node
        /// and the toe read the node above from DisWave, which must already hold this step's value.
        /// The node below and the node itself come from SrcWave, the previous step. Pile[i + 1].Z
        /// is passed as Zn, and num must be at least 2 and no larger than the arrays. Every DisWave
        /// entry is replaced by a new CNode.
        /// </summary>
        public void CmpDownLine(float TopFV, CNode[] SrcWave, CNode[] DisWave, float UpBl, PileData[] Pile, PBData Bottom, float T, float x, int num, int flag)
        {
            DisWave[0] = CmpTop(TopFV, SrcWave[1], SrcWave[0], Pile[0], Pile[1].Z, T, x, flag);
            for (int i = 1; i < num - 1; i++)
            {
                DisWave[i] = CmpMid(DisWave[i - 1], SrcWave[i + 1], SrcWave[i], Pile[i + 1].Z, x, T, Pile[i]);
            }
            DisWave[num - 1] = CmpBottom(DisWave[num - 2], SrcWave[num - 1], UpBl, Pile[num - 1].Z, x, T, Bottom, Pile[num - 1]);
        }
        public float GetUpB()
        {
            return ThisUpB;
        }
        private CNode CmpTop(float FV, CNode NodeR, CNode Nodel, PileData ThisOne, float Zn, float T, float x, int flag)
        {
            CmpTNode cTN = new CmpTNode();
            cTN.Comp(FV, NodeR, Nodel, ThisOne, Zn, T, x, flag);
            return cTN.GetTop();
        }
        private CNode CmpBottom(CNode NodeL, CNode Nodel, float UpBl, float Z, float x, float T, PBData Bottom, PileData BtmSide)
        {
            CmpBNode cBN = new CmpBNode();
            // The toe iteration runs three passes per step.
            int it = 3;
            cBN.Comp(NodeL, Nodel, UpBl, Z, x, T, Bottom, BtmSide, it);
            CNode node = cBN.GetBottom();
            // Kept so the caller can pass it back as UpBl in the next step.
            ThisUpB = cBN.GetUpB();
            return node;
        }
        private CNode CmpMid(CNode NodeL, CNode NodeR, CNode Nodel, float Zn, float x, float T, PileData ThisNode)
        {
            CmpMNode cMN = new CmpMNode();
            cMN.Comp(NodeL, NodeR, Nodel, Zn, x, T, ThisNode);
            return cMN.GetNode();
        }
    }

    /// <summary>
    /// The pile data, toe data, segment length x, time step T, node count and sample count are
    /// fixed at construction. Each CmpWaveF or CmpWaveV call runs a full simulation starting from
    /// rest.
    /// </summary>
    public class CmpWave
    {
        private PileData[] ThisPile;
        private PBData ThisBottom;
        private float ThisT, Thisx;
        private int ThisNum, ThisWnum;
        private CNode[] TopWave;
        public CmpWave(PileData[] Pile, PBData Bottom, float x, float T, int num, int Wnum)
        {
            ThisPile = Pile;
            ThisBottom = Bottom;
            ThisT = T;
            Thisx = x;
            ThisNum = num;
            ThisWnum = Wnum;
            TopWave = new CNode[Wnum];
        }
        /// <summary>
        /// The input is the top velocity. Read the computed forces afterwards with GetCmpWaveF.
        /// </summary>
        public void CmpWaveF(float[] V)
        {
            CmpWaveFV(V, 1);
        }
        /// <summary>
        /// The input is the top force. Read the computed velocities afterwards with GetCmpWaveV.
        /// </summary>
        public void CmpWaveV(float[] F)
        {
            CmpWaveFV(F, 0);
        }
        /// <summary>
        /// TopWave entries stay null until a simulation has run, so calling this first throws
        /// NullReferenceException. F must hold at least Wnum values.
        /// </summary>
        public void GetCmpWaveF(ref float[] F)
        {
            int i = 0;
            for (i = 0; i < ThisWnum; i++)
            {
                F[i] = TopWave[i].F;
            }
        }
        public void GetCmpWaveV(ref float[] V)
        {
            int i = 0;
            for (i = 0; i < ThisWnum; i++)
            {
                V[i] = TopWave[i].V;
            }
        }

        /// <summary>
        /// Wave must contain at least ThisWnum samples, one per time step.
        /// </summary>
        private void CmpWaveFV(float[] Wave, int flag)
        {
            int i = 0;
            CNode[] CNodeA = null, CNodeB = null;
            CNode[] Nodal1 = new CNode[ThisNum]; CNode[] Nodal2 = new CNode[ThisNum];
            for (i = 0; i < ThisNum; i++)
            {
                Nodal1[i] = new CNode();
                Nodal2[i] = new CNode();
            }
            // CNodeA holds the previous step and starts at rest. CNodeB receives the new step.
            CNodeA = Nodal1; CNodeB = Nodal2;
            for (i = 0; i < ThisNum; i++)
            {
                CNodeA[i].SetZero();
            }

            CmpBrideDex cBridedex = new CmpBrideDex();
            float TopFV = 0;
            // The toe plastic set starts at zero and is passed from one step to the next through
            // cBridedex.
            float UpBl = 0;

            for (i = 0; i < ThisWnum; i++)
            {
                TopFV = Wave[i];
                cBridedex.CmpDownLine(TopFV, CNodeA, CNodeB, UpBl, ThisPile, ThisBottom, ThisT, Thisx, ThisNum, flag);
                // Stores the reference, not a copy. This works because CmpDownLine puts a fresh
                // node into DisWave[0] on every step instead of changing the old one.
                TopWave[i] = CNodeB[0];
                UpBl = cBridedex.GetUpB();
                // Swaps the arrays so the step just computed becomes the source for the next step.
                CNode[] Cptr = CNodeA;
                CNodeA = CNodeB;
                CNodeB = Cptr;
            }
        }
    }

    /// <summary>
    /// Holds up to DefectMax (4) defects in three parallel public arrays, of which only the first
    /// DefectNumber entries are valid. Only ClearDefect sets the points to -1; in a new instance
    /// they are 0.
    /// </summary>
    public class DefectDefine
    {
        public DefectType[] defectType;
        public DefectSeverity[] defectSeverity;
        public int[] Int32DefectPoint;
        public int DefectNumber;
        public int DefectMax;

        public DefectDefine()
        {
            DefectMax = 4;
            DefectNumber = 0;
            defectType = new DefectType[DefectMax];
            defectSeverity = new DefectSeverity[DefectMax];
            Int32DefectPoint = new int[DefectMax];
        }
        /// <summary>
        /// Returns false when the list is empty. Removing the last remaining entry also resets
        /// every point to -1; otherwise the removed slot keeps its old values.
        /// </summary>
        public bool DeleteLastDefect()
        {
            bool isok = false;
            if (DefectNumber == 0)
            {
                isok = false;
            }
            else
            {
                DefectNumber--;
                if (DefectNumber == 0)
                {
                    ClearDefect();
                }
                isok = true;
            }
            return isok;
        }
        public void ClearDefect()
        {
            DefectNumber = 0;
            for (int i = 0; i < DefectMax; i++)
            {
                Int32DefectPoint[i] = -1;
            }
        }
        public void ClearLastDefect()
        {
            if (DefectNumber > 0)
            {
                Int32DefectPoint[DefectNumber - 1] = -1;
                DefectNumber--;
            }
        }
        public bool isHaveDefect()
        {
            bool isok = false;
            if (DefectNumber == 0)
            {
                isok = false;
            }
            else
            {
                isok = true;
            }
            return isok;
        }
        /// <summary>
        /// Starts from -1, so an empty list, or one holding only points below -1, yields -1.
        /// </summary>
        public int GetMaxPoint()
        {
            int result = -1;
            for (int i = 0; i < DefectNumber; i++)
            {
                if (Int32DefectPoint[i] > result)
                {
                    result = Int32DefectPoint[i];
                }
            }
            return result;
        }
        /// <summary>
        /// Returns -1 when the list is empty, otherwise the smallest of the first DefectNumber
        /// points.
        /// </summary>
        public int GetMinPoint()
        {
            if (DefectNumber == 0)
            {
                return -1;
            }
            int result = Int32DefectPoint[0];
            for (int i = 0; i < DefectNumber; i++)
            {
                if (Int32DefectPoint[i] < result)
                {
                    result = Int32DefectPoint[i];
                }
            }
            return result;
        }
        /// <summary>
        /// Indexes 0 to 5 map in order. Any other index falls back to Necking, the same result as
        /// index 0.
        /// </summary>
        public static DefectType GetDefectType(int index)
        {
            DefectType iType = DefectType.Necking;
            switch (index)
            {
                case 0: iType = DefectType.Necking; break;
                case 1: iType = DefectType.Contiminated; break;
                case 2: iType = DefectType.Fracture; break;
                case 3: iType = DefectType.Crack; break;
                case 4: iType = DefectType.Defect; break;
                case 5: iType = DefectType.Bulging; break;
                default: break;
            }
            return iType;
        }
        /// <summary>
        /// Indexes 0 to 2 map in order. Any other index gives Minor.
        /// </summary>
        public static DefectSeverity GetDefectSeverity(int index)
        {
            DefectSeverity iSeverity = DefectSeverity.Minor;
            switch (index)
            {
                case 0: iSeverity = DefectSeverity.Minor; break;
                case 1: iSeverity = DefectSeverity.Moderate; break;
                case 2: iSeverity = DefectSeverity.Severe; break;
                default: break;
            }
            return iSeverity;
        }

        /// <summary>
        /// Copies the count and the first DefectNumber entries by value. Entries past the count
        /// keep their old type and severity, while their points become -1 from ClearDefect. A
        /// source count above DefectMax throws IndexOutOfRangeException.
        /// </summary>
        public void SetValue(DefectDefine defectDefine)
        {
            ClearDefect();
            DefectNumber = defectDefine.DefectNumber;
            for (int i = 0; i < DefectNumber; i++)
            {
                defectSeverity[i] = defectDefine.defectSeverity[i];
            }
            for (int i = 0; i < DefectNumber; i++)
            {
                defectType[i] = defectDefine.defectType[i];
            }
            for (int i = 0; i < DefectNumber; i++)
            {
                Int32DefectPoint[i] = defectDefine.Int32DefectPoint[i];
            }
        }
        /// <summary>
        /// Compares the count and then only the first DefectNumber entries, so whatever lies past
        /// the count has no effect. This overloads object.Equals rather than overriding it, so
        /// collections and == still compare references.
        /// </summary>
        public bool Equals(DefectDefine defectDefine)
        {
            bool isequal = true;
            if (DefectNumber != defectDefine.DefectNumber)
            {
                return false;
            }
            for (int i = 0; i < DefectNumber; i++)
            {
                if (defectSeverity[i] != defectDefine.defectSeverity[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < DefectNumber; i++)
            {
                if (defectType[i] != defectDefine.defectType[i])
                {
                    return false;
                }
            }
            for (int i = 0; i < DefectNumber; i++)
            {
                if (Int32DefectPoint[i] != defectDefine.Int32DefectPoint[i])
                {
                    return false;
                }
            }
            return isequal;
        }
    }

    /// <summary>
    /// The state of one node at one time step. U is built from V by the trapezoid rule, and R and
    /// Up come from CmpSR. SetZero puts a node at rest.
    /// </summary>
    public class CNode
    {
        public float V;
        public float F;
        public float R;
        public float U;
        public float Up;
        public void SetZero()
        {
            this.V = this.F = this.R = this.U = this.Up = 0.0f;
        }
    }
    public class PileData
    {
        public float Z, js, Ru, Qk, Rl, Ql, A, E;
        /// <summary>
        /// Writes the same value into every field.
        /// </summary>
        public void Set(float flag)
        {
            Z = flag;
            js = flag;
            Ru = flag;
            Qk = flag;
            Rl = flag;
            Ql = flag;
            A = flag;
            E = flag;
        }
    }

    public class PBData
    {
        public float Gap, js, jp, Ru, Qk, Ql;
        public void set(float flag)
        {
            Gap = flag;
            js = flag;
            jp = flag;
            Ru = flag;
            Qk = flag;
            Ql = flag;
        }
    }
}
