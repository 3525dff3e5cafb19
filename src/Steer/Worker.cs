/*
 * Steering runs on a single thread. Update calls UpdateVelocities over all dynamic cells and then
 * UpdatePositions. UpdateVelocities pairs each cell with its neighbour cells and calls
 * UpdateUnitVelocity, which sums goal, border, inertia and ORCA avoidance forces into NewVelocity.
 * Units that received a velocity go into dynamicUnitsCache, and UpdatePositions reads that list to
 * move them. ComputeVelocity builds one half-plane line per close neighbour. linearProgram2 and
 * linearProgram1 then find the permitted velocity nearest the current one inside the MaxSpeed
 * circle, and linearProgram3 takes over when no velocity satisfies every line. All lists are
 * instance fields reused on every call, so UpdatePositions must follow UpdateVelocities on the
 * same instance.
 */
using FixedMath;
using System;
using System.Collections.Generic;

namespace Steer
{
    /// <summary>
    /// 单线程移动计算类
    /// </summary>
    internal class Worker : AbstractWorker
    {
        /// <summary>
        /// Source of the unit grid, the world bounds and the tuning values (maxForce, the weights,
        /// noAvoidFactor, timeToAgent), all read on every call.
        /// </summary>
        private readonly SteerService steerService;

        // 逐帧计算动态单位速度时做的缓存
        private readonly List<UnitBase> dynamicUnitsCache = new List<UnitBase>(32);

        // 逐帧计算邻近单位速度时做的缓存
        private readonly List<UnitGrid.Cell> neighborCellsCache = new List<UnitGrid.Cell>(9);

        // 裁剪线的集合
        private readonly List<Line> orcaLines = new List<Line>();
        // 投影的裁剪线的集合
        private readonly List<Line> projLines = new List<Line>();

        // 裁剪线
        internal struct Line
        {
            /// <summary>
            /// Point on the constraint line. Together with Direction it bounds a half-plane of
            /// permitted velocities on the left of Direction, as the Det test in linearProgram2
            /// shows.
            /// </summary>
            internal Vector2F Point;
            /// <summary>
            /// Treated as unit length, because linearProgram1 uses t as a distance along it.
            /// </summary>
            internal Vector2F Direction;
        }

        /// <summary>
        /// Threshold below which the cross product of two line directions counts as parallel in
        /// linearProgram1 and linearProgram3.
        /// </summary>
        private static readonly Fix32 Epsilon = 0.001f;

        public Worker(SteerService steerService)
        {
            this.steerService = steerService;
        }

        /// <summary>
        /// All velocities are computed before any unit moves. Velocity itself changes only in
        /// UpdatePositions, so every unit in the pass sees its neighbours' state from before the
        /// move.
        /// </summary>
        internal override void Update(Fix32 deltaTime)
        {
            // 计算每个单位的期望速度
            UpdateVelocities(0, steerService.unitGrid.DynamicCells.Count, deltaTime);

            // 计算每个单位的位置
            UpdatePositions(deltaTime);
        }

        /// <summary>
        /// 计算动态单位的期望速度
        /// </summary>
        public void UpdateVelocities(int start, int end, Fix32 deltaTime)
        {
            // start and end index DynamicCells, with end exclusive. Update passes the whole range,
            // and a threaded worker passes only its slice.
            var cells = steerService.unitGrid.DynamicCells;

            // Cleared on each call, so a following UpdatePositions moves only units from this
            // call's range.
            dynamicUnitsCache.Clear();

            // 遍历每个cell中的单位
            for (int i = start; i < end; ++i)
            {
                // Rebuilt for each cell, with the cell itself first, so units sharing the cell are
                // also avoided.
                neighborCellsCache.Clear();
                UnitGrid.Cell cell = cells[i];

                neighborCellsCache.Add(cell);
                steerService.unitGrid.GetNeighborCells(cell, neighborCellsCache);

                for (int j = 0; j < cell.Units.Count; ++j)
                {
                    UnitBase unit = cell.Units[j];

                    // Only units whose NewVelocity was set are collected for the position step.
                    if (UpdateUnitVelocity(unit, neighborCellsCache, deltaTime))
                    {
                        dynamicUnitsCache.Add(unit);
                    }
                }
            }
        }

        /// <summary>
        /// 计算动态单位的位置
        /// </summary>
        public void UpdatePositions(Fix32 deltaTime)
        {
            // 计算每个单位的位置
            for (int i = 0; i < dynamicUnitsCache.Count; ++i)
            {
                UnitBase unit = dynamicUnitsCache[i];
                // Copying NewVelocity to Velocity here makes it the velocity neighbours see next
                // frame. For example, Velocity (1,0) and deltaTime 0.5 move Position by (0.5,0).
                unit.Velocity = unit.NewVelocity;
                unit.Position += unit.Velocity * deltaTime;
            }
        }

        internal override void Reset()
        {
            // Only the reusable lists are cleared; unit data is not touched.
            dynamicUnitsCache.Clear();
            neighborCellsCache.Clear();
        }

        /// <summary>
        /// 计算指定单位的期望速度 之后需要计算它的位置
        /// </summary>
        /// <param name="unit">指定单位</param>
        /// <param name="neighborCells">指定单位邻近的cells</param>
        /// <param name="deltaTime">时间?</param>
        private bool UpdateUnitVelocity(UnitBase unit, List<UnitGrid.Cell> neighborCells, Fix32 deltaTime)
        {
            // 不动的单位不计算
            if (unit.MaxSpeed <= 0)
            {
                // A unit with MaxSpeed zero or below is static. It is skipped here, and
                // ComputeVelocity gives it zero velocity when others avoid it.
                return false;
            }

            // 第一次计算需要根据期望的目的地计算期望速度
            if (unit.NewVelocity == Vector2F.Zero)
            {
                // A zero NewVelocity is handled as the first calculation. Without a target the
                // unit is not moved; with one it starts straight toward TargetPosition at full
                // MaxSpeed.
                if (unit.Target == null)
                {
                    return false;
                }

                // 期望速度就是到达目标的速度
                unit.NewVelocity = (unit.TargetPosition - unit.Position).Normalized * unit.MaxSpeed;
            }
            else
            {
                // 靠近目标的操控力
                Vector2F goalSteeringVelocity = SteerGoal(unit);

                // 靠近边界的操控力
                Vector2F borderSteeringVelocity = SteerBorder(unit);

                // 如果有惯性信息，则获取惯性提供的操控力
                Vector2F inertanceSteeringVelocity = SteerInertance(unit);

                // 新的速度先加入靠近目标和靠近边界的操控力 加上惯性的操控力
                Vector2F newVelocity = goalSteeringVelocity + borderSteeringVelocity +
                                       inertanceSteeringVelocity;

                // 计算避免碰撞产生的速度
                Vector2F avoidVector = SteerAvoidNeighbors(unit, neighborCells, deltaTime);

                // 无碰撞的状态, 转向至directionOfMovement以避免在迷津中撞墙而走不出来
                newVelocity += avoidVector == Vector2F.Zero ? goalSteeringVelocity * steerService.noAvoidFactor : avoidVector;

                // 新速度累加旧速度 这才是新的速度
                unit.NewVelocity = FixedMath.Vector2F.ClampMagnitude(unit.Velocity + newVelocity, unit.MaxSpeed);
            }

            // Otherwise the forces are summed and added to Velocity, then clamped to MaxSpeed.
            // When avoidance returns zero, the goal force is added again times noAvoidFactor.
            // Example: Velocity (2,0), summed forces (1,1) and MaxSpeed 2 give (3,1), clamped to
            // about (1.90,0.63).
            return true;
        }

        /// <summary>
        /// 计算与边界相交的操控力
        /// </summary>
        private Vector2F SteerBorder(UnitBase unit)
        {
            // Position is converted to Vector2I for the bounds test. The desired velocity starts
            // as the current one, so only axes near a border are overridden.
            Vector2I center = (Vector2I)unit.Position;
            Vector2F desiredVelocity = unit.Velocity;

            // Within RadiusForSteer of the min x edge the desired x becomes +MaxSpeed, and near
            // the max edge it becomes -MaxSpeed. y is handled the same way on its own, so a corner
            // sets both axes.
            if (center.X <= unit.RadiusForSteer + steerService.MinPos.x)
            {
                desiredVelocity = new Vector2F(unit.MaxSpeed, desiredVelocity.y);
            }
            else if (center.X >= steerService.MaxPos.x - unit.RadiusForSteer)
            {
                desiredVelocity = new Vector2F(-unit.MaxSpeed, desiredVelocity.y);
            }

            if (center.Y <= unit.RadiusForSteer + steerService.MinPos.y)
            {
                desiredVelocity = new Vector2F(desiredVelocity.x, unit.MaxSpeed);
            }
            else if (center.Y >= steerService.MaxPos.y - unit.RadiusForSteer)
            {
                desiredVelocity = new Vector2F(desiredVelocity.x, -unit.MaxSpeed);
            }

            // Away from every border desired equals current velocity and the force is zero.
            // Example: Velocity (-1,0) and MaxSpeed 3 at the left edge give desired (3,0) and
            // difference (4,0), which is clamped to maxForce and then scaled by borderWeight.
            return desiredVelocity != unit.Velocity
                ? FixedMath.Vector2F.ClampMagnitude(desiredVelocity - unit.Velocity, steerService.maxForce) * steerService.borderWeight
                : Vector2F.Zero;
        }

        /// <summary>
        /// 计算靠近目标的操控力
        /// </summary>
        private Vector2F SteerGoal(UnitBase unit)
        {
            // Without a target there is no goal force.
            if (unit.Target == null)
            {
                return Vector2F.Zero;
            }

            // Seek behaviour: a full-speed velocity toward the target, minus the current velocity,
            // limited to maxForce and scaled by goalWeight.
            var desiredVelocity = (unit.TargetPosition - unit.Position).Normalized * unit.MaxSpeed;
            return FixedMath.Vector2F.ClampMagnitude(desiredVelocity - unit.Velocity, steerService.maxForce) * steerService.goalWeight;
        }


        /// <summary>
        /// 惯性的操控力
        /// </summary>
        private Vector2F SteerInertance(UnitBase unit)
        {
            // Pushes along the current heading with a fixed strength of maxForce times
            // inertanceWeight, whatever the speed.
            return unit.Velocity.Normalized * steerService.maxForce * steerService.inertanceWeight;
        }

        /// <summary>
        /// 避免与邻近的单位碰撞
        /// </summary>
        private Vector2F SteerAvoidNeighbors(UnitBase unit, List<UnitGrid.Cell> neighborCells, Fix32 deltaTime)
        {
            // A zero result yields no avoidance force, which makes the caller fall back to the
            // goal force. ComputeVelocity returns zero when no line was built.
            Vector2F desiredDir = ComputeVelocity(unit, neighborCells, deltaTime);
            if (desiredDir == Vector2F.Zero)
            {
                return Vector2F.Zero;
            }

            // Converted to a force like the others: the ORCA velocity minus the current one,
            // clamped to maxForce and scaled by avoidWeight.
            return FixedMath.Vector2F.ClampMagnitude(desiredDir - unit.Velocity, steerService.maxForce) * steerService.avoidWeight;
        }

        /// <summary>
        /// 计算单位可避免碰撞的速度
        /// </summary>
        private Vector2F ComputeVelocity(UnitBase unit, List<UnitGrid.Cell> neighborCells, Fix32 deltaTime)
        {
            // Rebuilt for every unit.
            orcaLines.Clear();
            // Read right after Clear, so it is zero. No line is kept fixed, and linearProgram3 may
            // relax all of them.
            var numObstLines = orcaLines.Count;
            // timeToAgent is the time horizon. Only neighbours within the combined radius plus
            // MaxSpeed*timeToAgent count; speed 2, horizon 3 and radii 0.5 each give a range of 7.
            Fix32 invTimeToObstacle = 1 / steerService.timeToAgent;
            Fix32 range = unit.MaxSpeed * steerService.timeToAgent;

            // Create agent ORCA lines. ORCA计算中只需要计算那些距离较近的单位
            for (int i = 0; i < neighborCells.Count; ++i)
            {
                UnitGrid.Cell cell = neighborCells[i];

                // Cells without a unit list are skipped.
                if (cell.Units == null)
                {
                    continue;
                }

                for (int j = 0; j < cell.Units.Count; ++j)
                {
                    UnitBase other = cell.Units[j];

                    // 忽略自身
                    if (other.Id == unit.Id)
                    {
                        // Identity is decided by Id, and the unit itself sits in its own cell, so
                        // it has to be skipped here.
                        continue;
                    }

                    // 构建位置信息
                    Vector2F relativePosition = other.Position - unit.Position;

                    // 位置距离的平方
                    Fix32 distSquare = relativePosition.SqrMagnitude;
                    float combinedRadius = unit.RadiusForSteer + other.RadiusForSteer;

                    // Squared values are compared, so no square root is needed.
                    if (distSquare > FixedMath.FixedMath.Square(combinedRadius + range))
                    {
                        continue;
                    }

                    // 不处理不同维度的ORCA
                    if (unit.IsFly != other.IsFly)
                    {
                        continue;
                    }

                    // Each close neighbour yields one half-plane. u is the smallest change to the
                    // relative velocity that leaves the velocity obstacle, and line.Direction is
                    // set by whichever branch applies.
                    Line line = new Line();
                    Vector2F u;
                    float combinedSqrRadius = combinedRadius * combinedRadius;

                    // 相对两个单位速度
                    Vector2F relativeVelocity = unit.Velocity - (other.MaxSpeed > 0 ? other.Velocity : Vector2F.Zero);

                    // Without overlap the obstacle is a cone cut off by a circle of radius
                    // combinedRadius/timeToAgent, centred at relativePosition/timeToAgent.
                    if (distSquare > combinedSqrRadius)
                    {
                        /* No collision. */
                        Vector2F w = relativeVelocity - invTimeToObstacle * relativePosition;

                        // w左边沿着距离投影的大小
                        Fix32 wLengthSqr = w.SqrMagnitude;

                        // w runs from the cut-off centre to the relative velocity. A negative dot
                        // product whose square exceeds combinedSqrRadius*|w|² means the circle,
                        // not a leg, is the nearest boundary.
                        Fix32 dotProduct1 = Vector2F.Dot(w, relativePosition);

                        if (dotProduct1 < 0 && FixedMath.FixedMath.Square(dotProduct1) > combinedSqrRadius * wLengthSqr)
                        {
                            /* Project on cut-off circle. */
                            Fix32 wLength = FixedMath.FixedMath.Sqrt(wLengthSqr);
                            // u points from the relative velocity out to the circle along w, and
                            // the line runs perpendicular to w.
                            Vector2F unitW = w / wLength;

                            line.Direction = new Vector2F(unitW.y, -unitW.x);
                            u = (combinedRadius * invTimeToObstacle - wLength) * unitW;
                        }
                        else
                        {
                            /* Project on legs. */
                            Fix32 leg = FixedMath.FixedMath.Sqrt(distSquare - combinedSqrRadius);

                            // The sign of the cross product picks the left or right tangent leg.
                            // leg is the tangent length, and since leg² + combinedRadius² equals
                            // distSquare, dividing by distSquare makes the direction unit length.
                            if (Vector2F.Det(relativePosition, w) > 0)
                            {
                                /* Project on left leg. */
                                line.Direction = new Vector2F(
                                    relativePosition.x *
                                    leg -
                                    relativePosition.y *
                                    combinedRadius,
                                    relativePosition.x *
                                    combinedRadius +
                                    relativePosition.y *
                                    leg) / distSquare;
                            }
                            else
                            {
                                /* Project on right leg. */
                                line.Direction = -new Vector2F(
                                    relativePosition.x *
                                    leg +
                                    relativePosition.y *
                                    combinedRadius,
                                    -relativePosition.x *
                                    combinedRadius +
                                    relativePosition.y *
                                    leg) / distSquare;
                            }

                            // The relative velocity is projected onto the leg direction; u is the
                            // step from the relative velocity to that projection.
                            Fix32 dotProduct2 = Vector2F.Dot(relativeVelocity, line.Direction);

                            u = dotProduct2 * line.Direction - relativeVelocity;
                        }
                    }
                    else
                    {
                        /* Collision. Project on cut-off circle of time timeStep. */
                        Fix32 invTimeStep = 1 / deltaTime;

                        /* Vector from cutoff center to relative velocity. */
                        Vector2F w = relativeVelocity - invTimeStep * relativePosition;

                        // When the units already overlap, the cut-off uses 1/deltaTime instead of
                        // the horizon, so separation is aimed for within one step. deltaTime must
                        // not be zero.
                        Fix32 wLength = w.Magnitude;

                        /* 新的方向就是w这个发散的方向了 */
                        Vector2F unitW = wLength > Fix32.Zero ? w / wLength : w;

                        // Collision normal #4.0
                        // 速度修正线的起点和终点必须是相交的(两个端点的切线是互相垂直的)
                        line.Direction = new Vector2F(unitW.y, -unitW.x);

                        // 速度修正线的长度就是使两个单位正好相切的长度
                        u = (combinedRadius * invTimeStep - wLength) * unitW;
                    }

                    // The unit takes half of the correction and relies on the other unit for the
                    // rest. For example, u (0.4,0) and Velocity (1,0) give a line through (1.2,0).
                    line.Point = unit.Velocity + u / 2;

                    orcaLines.Add(line);
                }
            }

            int lineFail;
            // With no close neighbours, zero is returned and no avoidance force follows.
            if (orcaLines.Count == 0)
            {
                return Vector2F.Zero;
            }

            Vector2F result = Vector2F.Zero;

            // Finds the velocity nearest the current one inside the MaxSpeed circle that meets
            // every line. It returns the index of the first line it could not satisfy, or Count on
            // success.
            lineFail = linearProgram2(orcaLines, unit.MaxSpeed, unit.Velocity, false, ref result);

            if (lineFail < orcaLines.Count)
            {
                // When no velocity meets every line, the search continues from the failing line
                // and minimises the largest violation instead.
                linearProgram3(orcaLines, numObstLines, lineFail, unit.MaxSpeed, ref result);
            }

            return result;
        }

        /// <summary>
        /// Restricts the search to line lineNo. It intersects the line with the speed circle to get
        /// the range [tLeft, tRight], narrows that range by each earlier line, then picks a point.
        /// false means no point on the line qualifies.
        /// </summary>
        private bool linearProgram1(List<Line> lines, int lineNo, Fix32 radius, Vector2F optVelocity, bool directionOpt, ref Vector2F result)
        {
            Line currLine = lines[lineNo];
            Fix32 dotProduct = Vector2F.Dot(currLine.Point, currLine.Direction);
            // Solves |Point + t*Direction|² = radius², and a negative discriminant means the line
            // misses the circle. Example: Point (3,0), Direction (0,1), radius 5 give dot 0 and
            // discriminant 16, so t lies in [-4,4].
            Fix32 discriminant = FixedMath.FixedMath.Square(dotProduct) + FixedMath.FixedMath.Square(radius) - currLine.Point.SqrMagnitude;

            if (discriminant < 0)
            {
                /* Max speed circle fully invalidates line lineNo. */
                return false;
            }

            Fix32 sqrtDiscriminant = FixedMath.FixedMath.Sqrt(discriminant);
            Fix32 tLeft = -dotProduct - sqrtDiscriminant;
            Fix32 tRight = -dotProduct + sqrtDiscriminant;

            for (int i = 0; i < lineNo; ++i)
            {
                Fix32 denominator = Vector2F.Det(currLine.Direction, lines[i].Direction);
                // Line i crosses this line at t = numerator/denominator, and the sign of
                // denominator says which end it cuts off.
                Fix32 numerator = Vector2F.Det(lines[i].Direction, currLine.Point - lines[i].Point);

                if (Fix32.Abs(denominator) <= Epsilon)
                {
                    // Lines lineNo and i are (almost) parallel.
                    if (numerator < 0)
                    {
                        // The lines are parallel and this line lies on the forbidden side of line
                        // i, so no point on it is valid.
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }

                Fix32 t = numerator / denominator;

                if (denominator >= Fix32.Zero)
                {
                    // Line i bounds line lineNo on the right.
                    tRight = Fix32.Min(tRight, t);
                }
                else
                {
                    // Line i bounds line lineNo on the left.
                    tLeft = Fix32.Max(tLeft, t);
                }

                if (tLeft > tRight)
                {
                    return false;
                }
            }

            // Direction mode takes the endpoint farthest along optVelocity. Closest mode clamps
            // the projection of optVelocity into [tLeft, tRight].
            if (directionOpt)
            {
                // Optimize direction.
                if (Vector2F.Dot(optVelocity, currLine.Direction) > Fix32.Zero)
                {
                    // Take right extreme.
                    result = currLine.Point + tRight * currLine.Direction;
                }
                else
                {
                    // Take left extreme.
                    result = currLine.Point + tLeft * currLine.Direction;
                }
            }
            else
            {
                // Optimize closest point
                Fix32 t = Vector2F.Dot(currLine.Direction, (optVelocity - currLine.Point));

                if (t < tLeft)
                {
                    result = currLine.Point + tLeft * currLine.Direction;
                }
                else if (t > tRight)
                {
                    result = currLine.Point + tRight * currLine.Direction;
                }
                else
                {
                    result = currLine.Point + t * currLine.Direction;
                }
            }

            return true;
        }

        private int linearProgram2(List<Line> lines, Fix32 radius, Vector2F optVelocity, bool directionOpt, ref Vector2F result)
        {
            // In direction mode optVelocity is a unit vector scaled to the circle. Otherwise
            // optVelocity is used as is, or pulled onto the circle if it lies outside; (6,8) with
            // radius 5 becomes (3,4).
            if (directionOpt)
            {
                /*
                 * Optimize direction. Note that the optimization velocity is of unit length in this case.
                 */
                result = optVelocity * radius;
            }
            else if (optVelocity.SqrMagnitude > FixedMath.FixedMath.Square(radius))
            {
                /* Optimize closest point and outside circle. */
                result = optVelocity.Normalized * radius;
            }
            else
            {
                /* Optimize closest point and inside circle. */
                result = optVelocity;
            }

            for (int i = 0; i < lines.Count; ++i)
            {
                // A positive value means the result lies right of line i, on its forbidden side.
                Fix32 dotProduct = Vector2F.Det(lines[i].Direction, lines[i].Point - result);

                if (dotProduct > 0)
                {
                    /* Result does not satisfy constraint i. Compute new optimal result. */
                    Vector2F tempResult = result;

                    if (!linearProgram1(lines, i, radius, optVelocity, directionOpt,
                                        ref result))
                    {
                        // The last valid result is kept, and the failing index tells
                        // linearProgram3 where to start.
                        result = tempResult;
                        return i;
                    }
                }
            }

            return lines.Count;
        }

        /// <summary>
        /// Minimises the largest violation over an infeasible set. Each line from beginLine on that
        /// is violated by more than the current distance triggers a direction-mode 2D program over
        /// projected lines.
        /// </summary>
        private void linearProgram3(IList<Line> lines, int numObstLines, int beginLine, Fix32 radius, ref Vector2F result)
        {
            // The worst violation accepted so far; it only grows.
            Fix32 distance = Fix32.Zero;

            for (int i = beginLine; i < lines.Count; ++i)
            {
                if (Vector2F.Det(lines[i].Direction, lines[i].Point - result) > distance)
                {
                    /* Result does not satisfy constraint of line i. */
                    projLines.Clear();
                    // The first numObstLines lines are copied unchanged as hard constraints.
                    for (int ii = 0; ii < numObstLines; ++ii)
                    {
                        projLines.Add(lines[ii]);
                    }

                    for (int j = numObstLines; j < i; ++j)
                    {
                        // Each earlier line j becomes a bisector of lines i and j. Its direction
                        // is the normalised difference of the two directions, and lines running
                        // the same way add nothing.
                        Line line = new Line();

                        Fix32 determinant = Vector2F.Det(lines[i].Direction, lines[j].Direction);

                        if (Fix32.Abs(determinant) <= Epsilon)
                        {
                            /* Line i and line j are parallel. */
                            if (Vector2F.Dot(lines[i].Direction, lines[j].Direction) > 0)
                            {
                                /* Line i and line j point in the same direction. */
                                continue;
                            }
                            else
                            {
                                /* Line i and line j point in opposite direction. */
                                line.Point = (lines[i].Point + lines[j].Point) / 2;
                            }
                        }
                        else
                        {
                            // Intersection of lines i and j, found by the cross-product ratio.
                            line.Point = lines[i].Point + lines[i].Direction * (Vector2F.Det(lines[j].Direction, lines[i].Point - lines[j].Point) / determinant);
                        }

                        line.Direction = (lines[j].Direction - lines[i].Direction).Normalized;
                        projLines.Add(line);
                    }

                    Vector2F tempResult = result;

                    // Optimises along the normal pointing into line i's permitted side, to move as
                    // far as possible out of its violation.
                    if (linearProgram2(projLines, radius, new Vector2F(-lines[i].Direction.y, lines[i].Direction.x), true,
                                       ref result) < projLines.Count)
                    {
                        /* This should in principle not happen.  The result is by definition
                         * already in the feasible region of this linear program. If it fails,
                         * it is due to small floating point error, and the current result is
                         * kept.
                         */
                        result = tempResult;
                    }

                    // The new violation of line i becomes the threshold for later lines.
                    distance = Vector2F.Det(lines[i].Direction, lines[i].Point - result);
                }
            }
        }
    }
}
