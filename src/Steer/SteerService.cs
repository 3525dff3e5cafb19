/*
 * Keeps a uniform grid of units over a rectangular battle area and runs per-frame steering through
 * a worker. SteerService builds the bounds, the grid and a worker, then copies the bounds into the
 * battle utilities. Callers register units with AddUnit, report each move with UpdateUnit and the
 * unit's previous position, and call Update once per frame. UnitGrid tracks the occupied cells in
 * DynamicCells, and each cell stores its own index in that list in HeapIndex. MultiThreadWorker
 * splits that list into index ranges for thread-pool workers, waits for them, then applies
 * positions on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using FixedMath;

namespace Steer
{
    public class SteerService
    {
        internal readonly BattleService battleService;
        internal readonly UnitGrid unitGrid;
        internal readonly FixedMath.Vector2F MinPos;
        internal readonly FixedMath.Vector2F MaxPos;
        internal int frameCount = 1;

        private readonly SteerParams steerParams;

        private readonly AbstractWorker worker;

        /// <summary>
        /// maxRadius becomes the grid's cell size, so with the default of 15 each cell is a 15 by
        /// 15 square.
        /// </summary>
        public SteerService(BattleService battleService, FixedMath.Vector2F minPos, SteerParams steerParams, int maxRadius = 15)
        {

            this.steerParams = steerParams;
            this.battleService = battleService;
            // Widens the lower corner by 30 on x and 20 on y, then mirrors it to get the upper
            // corner, so the area is centred on the origin. For minPos (-100,-50) this gives
            // MinPos (-130,-70) and MaxPos (130,70).
            MinPos = minPos + new Vector2F(-30, -20);
            MaxPos = -MinPos;

            unitGrid = new UnitGrid((Fix32)maxRadius, MinPos, MaxPos);

            worker = new Worker(this);
            // Runs after MinPos and MaxPos are final, so the copied bounds match the grid's
            // bounds.
            SetBattleGrid();
        }
        
        /// <summary>
        /// Each weight is converted from steerParams to Fix32 on every access.
        /// </summary>
        internal Fix32 goalWeight { get { return (Fix32)steerParams.goalWeight; } }
        internal Fix32 borderWeight { get { return (Fix32)steerParams.borderWeight; } }
        internal Fix32 avoidWeight { get { return (Fix32)steerParams.avoidWeight; } }
        internal Fix32 inertanceWeight { get { return (Fix32)steerParams.inertanceWeight; } }

        /// <summary>
        /// These three parameters are stored in thousandths. Dividing by OneThousand turns a
        /// timeToAgentMs of 500 into 0.5.
        /// </summary>
        internal Fix32 timeToAgent { get { return (Fix32)steerParams.timeToAgentMs / OneThousand; } }

        internal Fix32 noAvoidFactor { get { return (Fix32)steerParams.noAvoidFactor / OneThousand; } }

        internal Fix32 maxForce { get { return (Fix32)steerParams.maxForce / OneThousand; } }

        static readonly Fix32 OneThousand = (Fix32)1000;

        /// <summary>
        /// Copies the bounds as floats into the battle utilities, so float-based code uses the same
        /// rectangle as the steering grid.
        /// </summary>
        private void SetBattleGrid() {
            battleService.SingleBattleUtils.minX = (float)MinPos.x;
            battleService.SingleBattleUtils.minY = (float)MinPos.y;
            battleService.SingleBattleUtils.maxX = (float)MaxPos.x;
            battleService.SingleBattleUtils.maxY = (float)MaxPos.y;
        }

        public void AddUnit(UnitBase unit)
        {
            unitGrid.AddUnit(unit);
        }

        /// <summary>
        /// oldPos must be the position before the move, because unit.Position is read as the new
        /// one and the old cell is found from oldPos.
        /// </summary>
        public void UpdateUnit(UnitBase unit, Vector2F oldPos) {
            unitGrid.UpdateUnit(unit, oldPos);
        }

        public void RemoveUnit(UnitBase unit)
        {
            
            unitGrid.RemoveUnit(unit);
        }

        /// <summary>
        /// The finally block makes Reset follow every Update, including an Update that throws.
        /// </summary>
        public void Update(Fix32 deltaTime)
        {
            try
            {
                worker.Update(deltaTime);
            }
            finally
            {
                worker.Reset();
            }
        }
    }

    /// <summary>
    /// Buckets units into square cells of CellSize, stored row-major by y*CellWidth+x. Positions
    /// outside the rectangle map to no cell, and units there are not stored.
    /// </summary>
    public class UnitGrid
    {
        /// <summary>
        /// HeapIndex is -1 while the cell is absent from DynamicCells; otherwise it equals the
        /// cell's position in that list.
        /// </summary>
        internal class Cell
        {
            internal readonly UnitGrid UnitGrid;
            internal readonly Vector2I CellPos;
            internal readonly List<UnitBase> Units;
            internal int HeapIndex;

            internal Cell(UnitGrid unitGrid, Vector2I cellPos)
            {
                UnitGrid = unitGrid;
                CellPos = cellPos;
                // Initial capacity is the square of a quarter of the cell size. For a cell size of
                // 15 that is 3.75 squared, roughly 14.
                Units = new List<UnitBase>((int)FixedMath.FixedMath.Square(UnitGrid.CellSize / (Fix32)4));
                HeapIndex = -1;
            }

            internal void AddUnit(UnitBase unit)
            {
                Units.Add(unit);
                // Calling this on every add is harmless, because AddDynamicCell does nothing once
                // HeapIndex is set.
                UnitGrid.AddDynamicCell(this);
            }

            internal void RemoveUnit(UnitBase unit)
            {
                // Remove takes out the first matching entry. The cell leaves DynamicCells only
                // when its last unit goes.
                Units.Remove(unit);
                if(Units.Count == 0)
                {
                    UnitGrid.RemoveDynamicCell(this);
                }
            }
        }

        readonly FixedMath.Fix32 CellSize;
        readonly Vector2F MinPos;
        readonly int CellWidth;
        readonly int CellHeight;
        readonly Cell[] cells;
        internal readonly List<Cell> DynamicCells;

        public UnitGrid(FixedMath.Fix32 cellSize, Vector2F minPos, Vector2F maxPos)
        {
            CellSize = cellSize;
            MinPos = minPos;
            // Both dimensions round up so the far edge is covered. A width of 260 with cell size
            // 15 gives 17.33, and thus 18 columns.
            CellWidth = Fix32.CeilingToInt((maxPos.x - minPos.x) / cellSize);
            CellHeight = Fix32.CeilingToInt((maxPos.y - minPos.y) / cellSize);
            cells = new Cell[CellWidth * CellHeight];
            // row runs over x and col runs over y, matching the ToCellIndex(x, y) argument order.
            for(int row = 0; row < CellWidth; row++)
            {
                for(int col = 0; col < CellHeight; ++col)
                {
                    cells[ToCellIndex(row, col)] = new Cell(this, new Vector2I(row, col));
                }
            }
            // The capacity covers every cell being occupied, so the list never has to grow.
            DynamicCells = new List<Cell>(cells.Length);
        }

        internal void AddUnit(UnitBase unit)
        {
            Vector2I cellPos = ToLocal(unit.Position);
            Cell cell;
            // A position outside the grid finds no cell, and the unit is then not tracked.
            if(TryGetCell(cellPos,out cell))
            {
                cell.AddUnit(unit);
            }
        }

        /// <summary>
        /// Must be called while unit.Position still lies in the unit's cell; otherwise the lookup
        /// may hit a different cell than the one holding it.
        /// </summary>
        internal void RemoveUnit(UnitBase unit)
        {
            Vector2I cellPos = ToLocal(unit.Position);
            Cell cell;
            if(TryGetCell(cellPos, out cell))
            {
                cell.RemoveUnit(unit);
            }
        }

        public void UpdateUnit(UnitBase unit, Vector2F oldPos)
        {
            Vector2I oldCellPos = this.ToLocal(oldPos);
            Vector2I newCellPos = this.ToLocal(unit.Position);
            // A unit that stays in the same cell needs no work. A move from outside the grid only
            // adds, and a move to outside only removes.
            if(oldCellPos != newCellPos)
            {
                Cell oldCell;
                if(this.TryGetCell(oldCellPos, out oldCell))
                {
                    oldCell.RemoveUnit(unit);
                }

                Cell newCell;
                if(this.TryGetCell(newCellPos, out newCell))
                {
                    newCell.AddUnit(unit);
                }
            }
        }

        private Vector2I ToLocal(Vector2F world)
        {
            // Shifts the point so that MinPos is at the origin, then scales by cell size. With
            // MinPos (-130,-70) and size 15, the world origin comes to about (8.67, 4.67) in cell
            // units before the conversion to Vector2I.
            return (Vector2I)((world - MinPos) / CellSize);
        }

        private int ToCellIndex(int x, int y)
        {
            return y * CellWidth + x;
        }

        private bool TryGetCell(Vector2I pos, out Cell cell)
        {
            if(pos.X >= 0 && pos.X < CellWidth && pos.Y >= 0 && pos.Y < CellHeight)
            {
                cell = cells[ToCellIndex(pos.X, pos.Y)];
                return true;
            }

            cell = null;
            return false;
        }

        /// <summary>
        /// Holds the eight surrounding cells; the cell itself is not included.
        /// </summary>
        static readonly Vector2I[] NeighborOffsets = new Vector2I[]
        {
            new Vector2I(-1, 1), new Vector2I(0, 1), new Vector2I(1, 1),
            new Vector2I(-1, 0), new Vector2I(1, 0),
            new Vector2I(-1, -1),new Vector2I(0, -1), new Vector2I(1, -1),
        };

        /// <summary>
        /// Appends only neighbours that lie inside the grid and are occupied (HeapIndex &gt;= 0).
        /// The list is not cleared first, so anything already in neighborCells is kept.
        /// </summary>
        internal void GetNeighborCells(Cell cell, List<Cell> neighborCells)
        {
            int count = NeighborOffsets.Length;
            for (int i = 0; i < count; i++)
            {
                Vector2I neighborPos = cell.CellPos + NeighborOffsets [i];
                Cell neighborCell;
                if (this.TryGetCell(neighborPos, out neighborCell) && neighborCell.HeapIndex >= 0)
                {
                    neighborCells.Add(neighborCell);
                }
            }
        }

        private void AddDynamicCell(Cell cell)
        {
            // Appending sets HeapIndex to the new last slot, which keeps the index equal to the
            // list position.
            if(cell.HeapIndex == -1)
            {
                cell.HeapIndex = DynamicCells.Count;
                DynamicCells.Add(cell);
            }
        }

        private void RemoveDynamicCell(Cell cell)
        {
            if(cell.HeapIndex >= 0)
            {
                // RemoveAt shifts every later entry down one, so their HeapIndex values are
                // lowered to match. Removing index 2 from five cells moves the cells at 3 and 4 to
                // 2 and 3.
                int indexRemoved = cell.HeapIndex;
                cell.HeapIndex = -1;
                DynamicCells.RemoveAt(indexRemoved);
                for(int i = indexRemoved; i < DynamicCells.Count; i++)
                {
                    DynamicCells[i].HeapIndex--;
                }
            }
        }
    }
    /// <summary>
    /// 移动的线程
    /// </summary>
    internal abstract class AbstractWorker 
    {
        internal abstract void Update(FixedMath.Fix32 deltaTime);
        internal abstract void Reset();
    }

    /// <summary>
    /// Holds one ThreadedWorker and one ManualResetEvent per logical processor.
    /// </summary>
    internal class MultiThreadWorker : AbstractWorker
    {
        private readonly ManualResetEvent[] waitEvents;
        private readonly ThreadedWorker[] workers;
        private readonly SteerService steerService;

        public MultiThreadWorker(SteerService steerService)
        {
            int workerCount = Environment.ProcessorCount;
            //集合的事件
            waitEvents = new ManualResetEvent[workerCount];
            //线程集合
            workers = new ThreadedWorker[workerCount];
            for (int i = 0; i < this.workers.Length; i++)
            {
                // Each event is created signalled, so a worker that gets no range in a frame does
                // not hold up WaitAll.
                workers[i] = new ThreadedWorker(steerService, waitEvents[i] = new ManualResetEvent(true));
            }
            this.steerService = steerService;
        }

        internal override void Update(FixedMath.Fix32 deltaTime)
        {
            int totalCellCount = steerService.unitGrid.DynamicCells.Count;
            // All cells are split evenly over the first n-1 workers, and the last worker takes the
            // remainder. For example, 10 cells with 4 workers gives 3 each and 1 left over. A
            // single-core machine gives every cell to its one worker.
            int cellsPerWorker = workers.Length > 1 ? totalCellCount / (workers.Length - 1) : 0;

            // When there are fewer cells than workers minus one, cellsPerWorker is 0 and this loop
            // is skipped. For 2 cells and 4 workers, both cells go to the last worker below.
            if(cellsPerWorker > 0) {
                for (int i = 0; i < workers.Length - 1; i++)
                {
                    EnqueueWorker(workers[i], deltaTime, i * cellsPerWorker, i * cellsPerWorker + cellsPerWorker);
                }
            }

            int assignedCellsSoFar = cellsPerWorker * (workers.Length - 1);
            if(assignedCellsSoFar < totalCellCount)
            {
                EnqueueWorker(workers[workers.Length-1], deltaTime, assignedCellsSoFar, totalCellCount);
            }

            // Blocks until every event is signalled again. Each enqueued worker's event was reset
            // in EnqueueWorker.
            WaitHandle.WaitAll(waitEvents);

            // Positions are applied only after the wait, one worker at a time on this thread, so
            // no position changes while a velocity pass is still running.
            for(int i = 0; i < workers.Length; i++)
            {
                workers[i].UpdatePositions(deltaTime);
            }
        }

        /// <summary>
        /// endCell is exclusive. The fields are set and the event is reset before queuing, so the
        /// callback sees this frame's range and WaitAll cannot pass early.
        /// </summary>
        private void EnqueueWorker(ThreadedWorker worker, FixedMath.Fix32 deltaTime, int startCell, int endCell)
        {
            worker.deltaTime = deltaTime;
            worker.startCell = startCell;
            worker.endCell = endCell;
            worker.waitFlag.Reset();
            ThreadPool.QueueUserWorkItem(worker.UpdateVelocities);
        }

        internal override void Reset()
        {
            for(int i = 0; i < workers.Length; i++)
            {
                workers[i].Reset();
            }
        }
    }
}
