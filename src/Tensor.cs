/*
 * Stores real tensors of order one to four in one flat row-major array, and builds on it
 * bounds-checked element access, arithmetic, linear solvers, matrix inversion, eigenvalue routines
 * and the conversions used for elasticity. Only the constructors set the order and dimensions, so
 * a tensor keeps its shape for life, and every other method reads those fields to pick its index
 * formula. Static methods take tensors as arguments and either return a new tensor or fill one the
 * caller has already sized. Instance methods work on this tensor's own storage. Several
 * six-component routines number the pairs (0,0), (1,1), (2,2) as 0 to 2 and the pairs (1,2),
 * (0,2), (0,1) as 3, 4, 5.
 */
using System;

namespace NORRONEX.Solvitra {
    /// <summary>
    /// Dimensions that the order does not use stay zero, so the arithmetic operators can compare
    /// all four dimensions whatever the order.
    /// </summary>
    public class Tensor {
        /// <summary>
        /// Lies between 1 and 4 and selects the offset formula, the indexer overload and the switch
        /// branch; an indexer or value overload for any other order throws.
        /// </summary>
        int order;
        /// <summary>
        /// n_lines and n_columns are the first two dimensions, n_lines2 and n_columns2 the third
        /// and fourth; a 3x3 matrix has 3, 3, 0, 0.
        /// </summary>
        int n_lines, n_columns, n_lines2, n_columns2;
        /// <summary>
        /// Row-major flat storage with the last index varying fastest: in a 3x3x3x3 tensor, element
        /// [1,2,0,1] sits at 1*27 + 2*9 + 0*3 + 1 = 46.
        /// </summary>
        double[] x;

        /// <summary>
        /// Builds a zero-filled vector of olines entries, with the unused dimensions reset to zero
        /// before the vector fields are set.
        /// </summary>
        public Tensor(int olines) {
            order = 0;
            n_lines = 0;
            n_columns = 0;
            n_lines2 = 0;
            n_columns2 = 0;

            order = 1;
            n_lines = olines;
            x = new double[n_lines];
            for (int i = 0; i < n_lines; i++) { x[i] = 0; }
        }

        /// <summary>
        /// A zero ocolumns gives an order-1 vector instead of a matrix with no columns. The matrix
        /// product relies on this: a vector reports 0 columns, so new Tensor(lines, 0) yields a
        /// vector result.
        /// </summary>
        public Tensor(int olines, int ocolumns) {
            order = 0;
            n_lines = 0;
            n_columns = 0;
            n_lines2 = 0;
            n_columns2 = 0;

            if (ocolumns == 0) {
                order = 1;
                n_lines = olines;
                x = new double[n_lines];
                for (int i = 0; i < n_lines; i++) { x[i] = 0; }
            } else {
                order = 2;
                n_lines = olines;
                n_columns = ocolumns;
                x = new double[n_lines * n_columns];
                for (int i = 0; i < n_lines * n_columns; i++) { x[i] = 0; }
            }
        }

        /// <summary>
        /// Three-index tensor with olines*ocolumns*olines2 zeroed entries; n_columns2 stays zero.
        /// </summary>
        public Tensor(int olines, int ocolumns, int olines2) {
            order = 0;
            n_lines = 0;
            n_columns = 0;
            n_lines2 = 0;
            n_columns2 = 0;
            x = null;

            order = 3;
            n_lines = olines;
            n_columns = ocolumns;
            n_lines2 = olines2;
            x = new double[n_lines * n_columns * n_lines2];
            for (int i = 0; i < n_lines * n_columns * n_lines2; i++) { x[i] = 0; }
        }

        /// <summary>
        /// Four-index tensor, zero-filled; a 3x3x3x3 instance holds 81 entries.
        /// </summary>
        public Tensor(int olines, int ocolumns, int olines2, int ocolumns2) {
            order = 0;
            n_lines = 0;
            n_columns = 0;
            n_lines2 = 0;
            n_columns2 = 0;
            x = null;

            order = 4;
            n_lines = olines;
            n_columns = ocolumns;
            n_lines2 = olines2;
            n_columns2 = ocolumns2;
            x = new double[n_lines * n_columns * n_lines2 * n_columns2];
            for (int i = 0; i < n_lines * n_columns * n_lines2 * n_columns2; i++) { x[i] = 0; }
        }

        /// <summary>
        /// Deep copy: a new array of the same length is filled element by element, so later writes
        /// to the copy leave oa untouched. An order outside 1 to 4 falls to the default branch and
        /// throws.
        /// </summary>
        public Tensor(Tensor oa) {
            order = oa.order;
            n_lines = oa.n_lines;
            n_columns = oa.n_columns;
            n_lines2 = oa.n_lines2;
            n_columns2 = oa.n_columns2;
            switch (oa.order) {
                case 1:
                    x = new double[n_lines];
                    for (int i = 0; i < n_lines; i++) { x[i] = oa.x[i]; }
                    break;
                case 2:
                    x = new double[n_lines * n_columns];
                    for (int i = 0; i < n_lines * n_columns; i++) { x[i] = oa.x[i]; }
                    break;
                case 3:
                    x = new double[n_lines * n_columns * n_lines2];
                    for (int i = 0; i < n_lines * n_columns * n_lines2; i++) { x[i] = oa.x[i]; }
                    break;
                case 4:
                    x = new double[n_lines * n_columns * n_lines2 * n_columns2];
                    for (int i = 0; i < n_lines * n_columns * n_lines2 * n_columns2; i++) { x[i] = oa.x[i]; }
                    break;
                default:
                    throw new Exception("Tensor: conctructor: invalid Tensor order!");
            }
        }

        /// <summary>
        /// Read-only views of the shape; the static routines use these to check that operands fit
        /// together.
        /// </summary>
        public int which_order { get { return order; } }
        public int how_many_lines { get { return n_lines; } }
        public int how_many_lines2 { get { return n_lines2; } }
        public int how_many_columns { get { return n_columns; } }
        public int how_many_columns2 { get { return n_columns2; } }

        /// <summary>
        /// Reads a vector entry after checking the order and the bounds; indices outside 0 to
        /// n_lines-1 throw instead of reaching the array.
        /// </summary>
        public double value(int oline) {
            if (order != 1) { throw new Exception("value: invalid Tensor order!"); }
            if ((oline > (n_lines - 1)) || oline < 0) { throw new Exception("value: invalid line index!"); }
            return x[oline];
        }

        /// <summary>
        /// Reads entry (oline, ocolumn) at offset oline*n_columns + ocolumn; in a 3x3 matrix, (1,2)
        /// is x[5].
        /// </summary>
        public double value(int oline, int ocolumn) {
            if (order != 2) { throw new Exception("value: invalid Tensor order!"); }
            if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || oline < 0 || ocolumn < 0) { throw new Exception("value: invalid line or column index!"); }
            return x[oline * n_columns + ocolumn];
        }

        /// <summary>
        /// Offset oline*n_columns*n_lines2 + ocolumn*n_lines2 + oline2; in a 3x3x3 tensor, (0,1,2)
        /// is x[5].
        /// </summary>
        public double value(int oline, int ocolumn, int oline2) {
            if (order != 3) { throw new Exception("value: invalid Tensor order!"); }
            if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || oline < 0 || ocolumn < 0 || oline2 < 0) { throw new Exception("value: invalid line or column index!"); }
            return x[oline * n_columns * n_lines2 + ocolumn * n_lines2 + oline2];
        }

        /// <summary>
        /// Each index is checked against its own dimension before the array is read, so a wrong
        /// index throws this class's exception rather than reading a neighbouring element.
        /// </summary>
        public double value(int oline, int ocolumn, int oline2, int ocolumn2) {
            if (order != 4) { throw new Exception("value: invalid Tensor order!"); }
            if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || (ocolumn2 > (n_columns2 - 1)) || oline < 0 || ocolumn < 0 || ocolumn2 < 0 || oline2 < 0) { throw new Exception("value: invalid line or column index!"); }
            return x[oline * n_columns * n_lines2 * n_columns2 + ocolumn * n_lines2 * n_columns2 + oline2 * n_columns2 + ocolumn2];
        }

        /// <summary>
        /// Vector indexer that checks the order and bounds on both get and set, so using the wrong
        /// overload throws instead of writing some other entry.
        /// </summary>
        public double this[int oline] {
            get {
                if (order != 1) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || oline < 0) { throw new Exception("Tensor: operator(): invalid line index!"); }
                return x[oline];
            }
            set {
                if (order != 1) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || oline < 0) { throw new Exception("Tensor: operator(): invalid line index!"); }
                x[oline] = value;
            }
        }

        /// <summary>
        /// Matrix indexer with the same row-major offset as value(int, int).
        /// </summary>
        public double this[int oline, int ocolumn] {
            get {
                if (order != 2) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || oline < 0 || ocolumn < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                return x[oline * n_columns + ocolumn];
            }
            set {
                if (order != 2) { throw new Exception("Tensor: operator(): invalid Tensor order!\n"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || oline < 0 || ocolumn < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                x[oline * n_columns + ocolumn] = value;
            }
        }

        /// <summary>
        /// Three-index indexer with the same offset as value(int, int, int).
        /// </summary>
        public double this[int oline, int ocolumn, int oline2] {
            get {
                if (order != 3) { throw new Exception("Tensor: operator(): invalid Tensor order!\n"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || oline < 0 || ocolumn < 0 || oline2 < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                return x[oline * n_columns * n_lines2 + ocolumn * n_lines2 + oline2];
            }
            set {
                if (order != 3) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || oline < 0 || ocolumn < 0 || oline2 < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                x[oline * n_columns * n_lines2 + ocolumn * n_lines2 + oline2] = value;
            }
        }

        /// <summary>
        /// Four-index indexer with the same offset as value(int, int, int, int).
        /// </summary>
        public double this[int oline, int ocolumn, int oline2, int ocolumn2] {
            get {
                if (order != 4) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || ocolumn2 > (n_columns2 - 1) || oline < 0 || ocolumn < 0 || ocolumn2 < 0 || oline2 < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                return x[oline * n_columns * n_lines2 * n_columns2 + ocolumn * n_lines2 * n_columns2 + oline2 * n_columns2 + ocolumn2];
            }
            set {
                if (order != 4) { throw new Exception("Tensor: operator(): invalid Tensor order!"); }
                if ((oline > (n_lines - 1)) || (ocolumn > (n_columns - 1)) || (oline2 > (n_lines2 - 1)) || ocolumn2 > (n_columns2 - 1) || oline < 0 || ocolumn < 0 || ocolumn2 < 0 || oline2 < 0) { throw new Exception("Tensor: operator(): invalid line or column index!"); }
                x[oline * n_columns * n_lines2 * n_columns2 + ocolumn * n_lines2 * n_columns2 + oline2 * n_columns2 + ocolumn2] = value;
            }
        }


        // Member operators
        // Computation of sum oleft + oright
        public static Tensor operator +(Tensor oleft, Tensor oright) {
            // Both operands must have the same order and equal values in all four dimensions;
            // unused dimensions are zero on both sides, so comparing them does not reject valid
            // pairs.
            if (oleft.which_order != oright.which_order) { throw new Exception("Tensor: operator+: invalid Tensors order!"); }
            if ((oleft.how_many_lines != oright.how_many_lines) || (oleft.how_many_columns != oright.how_many_columns) ||
                (oleft.how_many_lines2 != oright.how_many_lines2) || (oleft.how_many_columns2 != oright.how_many_columns2)) { throw new Exception("Tensor: operator+: invalid Tensors size!"); }
            int i, j, k, l;
            // The result starts as a copy of oleft so that it already has the right shape; each
            // entry is then overwritten with the sum.
            Tensor otensor = new Tensor(oleft);

            switch (otensor.which_order) {
                case 1: for (i = 0; i < oleft.how_many_lines; i++) {
                        otensor[i] = oleft[i] + oright[i];
                    } break;
                case 2: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            otensor[i, j] = oleft[i, j] + oright[i, j];
                        }
                    } break;
                case 3: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_lines2; k++) {
                                otensor[i, j, k] = oleft[i, j, k] + oright[i, j, k];
                            }
                        }
                    } break;
                case 4: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_lines2; k++) {
                                for (l = 0; l < oleft.how_many_columns2; l++) {
                                    otensor[i, j, k, l] = oleft[i, j, k, l] + oright[i, j, k, l];
                                }
                            }
                        }
                    } break;
                default: throw new Exception("Tensor: operator+: invalid Tensors order!");
            }
            return otensor;
        }
        // Computation of difference oleft - oright
        public static Tensor operator -(Tensor oleft, Tensor oright) {
            // Same order and size checks as the sum; the result starts as a copy of oleft and each
            // entry is replaced by the difference.
            if (oleft.which_order != oright.which_order) { throw new Exception("Tensor: operator+: invalid Tensors order!"); }
            if ((oleft.how_many_lines != oright.how_many_lines) || (oleft.how_many_columns != oright.how_many_columns) ||
                (oleft.how_many_lines2 != oright.how_many_lines2) || (oleft.how_many_columns2 != oright.how_many_columns2)) { throw new Exception("Tensor: operator+: invalid Tensors size!"); }
            int i, j, k, l;
            Tensor otensor = new Tensor(oleft);

            switch (otensor.which_order) {
                case 1: for (i = 0; i < oleft.how_many_lines; i++) {
                        otensor[i] = oleft[i] - oright[i];
                    } break;
                case 2: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            otensor[i, j] = oleft[i, j] - oright[i, j];
                        }
                    } break;
                case 3: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_lines2; k++) {
                                otensor[i, j, k] = oleft[i, j, k] - oright[i, j, k];
                            }
                        }
                    } break;
                case 4: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oleft.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_lines2; k++) {
                                for (l = 0; l < oleft.how_many_columns2; l++) {
                                    otensor[i, j, k, l] = oleft[i, j, k, l] - oright[i, j, k, l];
                                }
                            }
                        }
                    } break;
                default: throw new Exception("Tensor: operator+: invalid Tensors order!");
            }
            return otensor;
        }

        /// <summary>
        /// Scales every entry by oalpha without shape checks; the copy supplies the shape, and each
        /// entry is then replaced by the scaled value.
        /// </summary>
        public static Tensor operator *(double oalpha, Tensor oright) {
            int i, j, k, l;
            Tensor otensor = new Tensor(oright);

            switch (otensor.which_order) {
                case 1: for (i = 0; i < oright.how_many_lines; i++) {
                        otensor[i] = oalpha * oright[i];
                    } break;
                case 2: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            otensor[i, j] = oalpha * oright[i, j];
                        }
                    } break;
                case 3: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oright.how_many_lines2; k++) {
                                otensor[i, j, k] = oalpha * oright[i, j, k];
                            }
                        }
                    } break;
                case 4: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oright.how_many_lines2; k++) {
                                for (l = 0; l < oright.how_many_columns2; l++) {
                                    otensor[i, j, k, l] = oalpha * oright[i, j, k, l];
                                }
                            }
                        }
                    } break;
                default: throw new Exception("Tensor: operator*: invalid Tensors order!");
            }
            return otensor;
        }

        /// <summary>
        /// Covers matrix times matrix and matrix times vector; the size checks apply only to those
        /// two pairings.
        /// </summary>
        public static Tensor operator *(Tensor oleft, Tensor oright) {
            if (oleft.which_order == 2 && oright.which_order == 2) { if (oleft.how_many_columns != oright.how_many_lines) { throw new Exception("Tensor: operator*: invalid Tensors size!"); } }
            if (oleft.which_order == 2 && oright.which_order == 1) { if (oleft.how_many_columns != oright.how_many_lines) { throw new Exception("Tensor: operator*: invalid Tensors size!"); } }

            int i, j, k;
            // The result shape is (left lines, right columns). A right-hand vector has 0 columns,
            // so the constructor returns a vector and case 1 runs. A 2x3 times 3x4 product gives a
            // 2x4 matrix.
            Tensor otensor = new Tensor(oleft.how_many_lines, oright.how_many_columns);
            switch (otensor.which_order) {
                // Each result entry starts at zero from the constructor and accumulates the dot
                // product of a left row with the right vector or column.
                case 1: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (k = 0; k < oleft.how_many_columns; k++) {
                            otensor[i] = otensor[i] + oleft[i, k] * oright[k];
                        }
                    } break;
                case 2: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_columns; k++) {
                                otensor[i, j] = otensor[i, j] + oleft[i, k] * oright[k, j];
                            }
                        }
                    } break;
                case 4: throw new Exception("Tensor: operator*: 4th order not defined yet!");
                default: throw new Exception("Tensor: operator*: invalid Tensors order!");
            }
            return otensor;
        }

        /// <summary>
        /// Scans the raw storage whatever the order; the first element seeds the running maximum.
        /// </summary>
        public static double MaxElement(Tensor oA) {
            int i;
            double oretval = 0;
            // A tensor with zero length in a used dimension has no elements and throws.
            if (oA.x.GetLength(0) < 1) { throw new Exception("Tensor: MaxElement: Length of the tensor is 0!"); }
            oretval = oA.x[0];
            for (i = 1; i < oA.x.GetLength(0); i++) { if (oretval < oA.x[i]) { oretval = oA.x[i]; } }
            return oretval;
        }

        /// <summary>
        /// Largest absolute value over all stored entries; for entries -5 and 3 it returns 5.
        /// </summary>
        public static double MaxAbsElement(Tensor oA) {
            int i;
            double oretval = 0;
            if (oA.x.GetLength(0) < 1) { throw new Exception("Tensor: MaxElement: Length of the tensor is 0!"); }
            oretval = Math.Abs(oA.x[0]);
            for (i = 1; i < oA.x.GetLength(0); i++) { if (oretval < Math.Abs(oA.x[i])) { oretval = Math.Abs(oA.x[i]); } }
            return oretval;
        }

        /// <summary>
        /// Smallest absolute value among the nonzero entries. Because the search starts at positive
        /// infinity, an all-zero tensor returns infinity rather than throwing.
        /// </summary>
        public static double MinAbsNonZeroElement(Tensor oA) {
            int i;
            double oretval = double.PositiveInfinity;
            if (oA.x.GetLength(0) < 1) { throw new Exception("Tensor: MaxElement: Length of the tensor is 0!"); }
            for (i = 0; i < oA.x.GetLength(0); i++) { if (oretval > Math.Abs(oA.x[i]) && Math.Abs(oA.x[i]) != 0) { oretval = Math.Abs(oA.x[i]); } }
            return oretval;
        }

        // Solution of system of linear equations oA*x = ob by conjugate gradients method (iterative method) 
        // It requires:
        // (1) oA is square symmetric matrix
        // (2) input parametr prec and maxstep 
        //     prec is precision(the lower value provides better result)
        //     maxstep is maximum number steps performed
        public static Tensor CG(Tensor oA, Tensor ob, double prec, int maxstep) {
            // Starts from x = 0, so the residual oq and the first search direction od both equal
            // b. Each step moves x along od, updates the residual, and builds the next direction
            // from the new residual and the previous direction.
            if ((oA.which_order != 2) || (ob.which_order != 1) || (oA.how_many_lines != oA.how_many_columns) ||
                (oA.how_many_lines != ob.how_many_lines)) { throw new Exception("CG: invalid Tensor size or order!"); }
            int istep = 0;
            double oalpha = 0, obeta = 0;
            // Seeding oprecision with 10*prec makes sqrt(10*prec) > prec for any prec between 0
            // and 10, so the loop runs at least once.
            double oprecision = 10 * prec;
            Tensor ox_prev = new Tensor(ob.how_many_lines);
            Tensor oq = new Tensor(ob);
            Tensor od = new Tensor(ob);
            Tensor ox_last = new Tensor(ox_prev);
            // Stops once the Euclidean length of the last change in x is at most prec, or after
            // maxstep steps; oprecision holds that length squared.
            while (Math.Sqrt(oprecision) > prec && istep < maxstep) {
                // Step length alpha = (r.r)/(d.Ad). A zero denominator gives infinity or NaN,
                // because double division does not throw.
                oalpha = Tensor.Product(oq, oq) / Tensor.Product(od, oA * od);
                // ox_last keeps the previous iterate: the addition on the next line creates a new
                // Tensor, so this reference still points at the old values.
                ox_last = ox_prev;
                ox_prev = ox_prev + oalpha * od;
                // beta = (new r.r)/(old r.r) is built in two halves around the residual update,
                // because oq is overwritten in between.
                obeta = 1 / Tensor.Product(oq, oq);
                oq = oq - oalpha * (oA * od);
                obeta *= Tensor.Product(oq, oq);
                od = oq + obeta * od;
                oprecision = 0;
                istep++;
                // Sums the squared change between successive iterates; the loop test takes its
                // square root.
                for (int i = 0; i < ob.how_many_lines; i++) { oprecision += Math.Pow(ox_last[i] - ox_prev[i], 2.0); }
            }
            return ox_prev;
        }

        // Solution of system of linear equations oA*x = ob by Gauss procedure
        public static Tensor Gauss(Tensor oA, Tensor ob) {
            // Works on copies, so oA and ob are unchanged. Forward elimination without row
            // exchanges reduces the copy to upper-triangular form, then back substitution
            // overwrites the right-hand side with x.
            if ((oA.which_order != 2) || (ob.which_order != 1) || (oA.how_many_lines != oA.how_many_columns) ||
                (oA.how_many_lines != ob.how_many_lines)) { throw new Exception("Gauss: invalid Tensor size or order!"); }
            Tensor ox = new Tensor(ob);
            Tensor oA_new = new Tensor(oA);

            double omultip = 0.0;
            // horniTroj_j is the pivot column. Entries below the diagonal are never zeroed
            // explicitly, because back substitution reads only the upper triangle.
            for (int horniTroj_j = 0; horniTroj_j < oA_new.how_many_lines - 1; horniTroj_j++) {
                for (int i = horniTroj_j + 1; i < oA_new.how_many_lines; i++) {
                    // A zero diagonal pivot gives infinity or NaN here rather than an exception;
                    // GaussP checks its pivots against eps.
                    omultip = oA_new[i, horniTroj_j] / oA_new[horniTroj_j, horniTroj_j];
                    for (int j = horniTroj_j + 1; j < oA_new.how_many_lines; j++) { oA_new[i, j] -= omultip * oA_new[horniTroj_j, j]; }
                    ox[i] -= omultip * ox[horniTroj_j];
                }
            }
            // Back substitution from the last row upward: x_i = (b_i - sum over j > i of a_ij x_j)
            // / a_ii.
            for (int i = oA_new.how_many_lines - 1; i >= 0; i--) {
                for (int j = i + 1; j < oA_new.how_many_lines; j++) { ox[i] -= oA_new[i, j] * ox[j]; }
                ox[i] /= oA_new[i, i];
            }
            return ox;
        }

        // Solution of system of linear equations oA*x = ob by Gauss procedure with pivoting
        public static Tensor GaussP(Tensor oA, Tensor ob, double eps) {
            // Same elimination and back substitution as Gauss, but before each column is cleared,
            // the row with the largest absolute entry in that column is swapped into the pivot
            // position.
            if ((oA.which_order != 2) || (ob.which_order != 1) || (oA.how_many_lines != oA.how_many_columns) ||
                (oA.how_many_lines != ob.how_many_lines)) { throw new Exception("GaussP: invalid Tensor size or order!"); }
            Tensor ox = new Tensor(ob);
            Tensor oA_new = new Tensor(oA);

            double omultip = 0.0;

            // Diagonalization of the matrix
            {  // pivot substitution, to avoid misusing of variable names, for syntax control only
                int pivot_index;  // row index of pivot
                double maxpivot;
                // One pass per pivot column, from 0 to n-2; the last row has nothing below it to
                // clear.
                for (int i = 0; i < oA_new.how_many_lines - 1; i++) {  // diagonalization cycle
                    pivot_index = i;  // pivot searching
                    maxpivot = Math.Abs(oA_new[i, i]);
                    for (int j = i + 1; j < oA_new.how_many_lines; j++) {
                        if (Math.Abs(oA_new[j, i]) > maxpivot) {
                            maxpivot = Math.Abs(oA_new[j, i]);
                            pivot_index = j;
                        }
                    }
                    // A column whose largest candidate is below eps counts as singular. The last
                    // diagonal entry is never compared with eps, because this loop stops one row
                    // early.
                    if (maxpivot < eps) { throw new Exception("GaussP: constants.ZERO pivot!"); }

                    if (i != pivot_index) {  // eventual substitution of rows, first matrix...
                        // Only columns from i onward are exchanged, because columns to the left of
                        // the pivot are never read again.
                        for (int j = i; j < oA_new.how_many_lines; j++) {
                            omultip = oA_new[pivot_index, j];
                            oA_new[pivot_index, j] = oA_new[i, j];
                            oA_new[i, j] = omultip;
                        }
                    }
                    // ... then right hand side
                    if (i != pivot_index) {
                        omultip = ox[pivot_index];
                        ox[pivot_index] = ox[i];
                        ox[i] = omultip;
                    }

                    for (int j = i + 1; j < oA_new.how_many_lines; j++) {  // zero of bellow-diagonal elements
                        // Multiplier for row j. Subtracting that many pivot rows clears column i
                        // below the diagonal for every later read.
                        omultip = oA_new[j, i] / oA_new[i, i];
                        for (int k = i + 1; k < oA_new.how_many_lines; k++) { oA_new[j, k] -= omultip * oA_new[i, k]; }
                        ox[j] -= omultip * ox[i];
                    }
                }  // end of diagonalization cycle
            }  // end of pivot substitution

            // Back substitution over the triangular copy, writing x into ox.
            for (int i = oA_new.how_many_lines - 1; i >= 0; i--) {  // final matrix entries computation
                for (int j = i + 1; j < oA_new.how_many_lines; j++) { ox[i] -= oA_new[i, j] * ox[j]; }
                ox[i] /= oA_new[i, i];
            }
            return ox;
        }

        // Solution of system of linear equations A*x = b by Gauss-Seidel iterative method
        // It requires:
        // (1) oA is square matrix
        // (2) input parametr prec and maxstep 
        //     prec is precision (the higher value could cause a much more rough result))
        //     maxstep is maximum number steps performed
        public static Tensor GaussSeidel(Tensor oA, Tensor ob, double prec, int maxstep) {
            // Each sweep updates x entry by entry and uses the already updated values of the lower
            // indices. x starts at zero, and the do-while guarantees at least one sweep.
            if ((oA.which_order != 2) || (ob.which_order != 1) || (oA.how_many_lines != oA.how_many_columns) ||
                (oA.how_many_lines != ob.how_many_lines)) { throw new Exception("GaussSeidel: invalid Tensor size or order!"); }
            int n = oA.how_many_lines;
            int istep = 0, icol;
            double omultip, error;
            Tensor x1 = new Tensor(n);
            do {
                error = 0;
                istep++;
                for (int i = 0; i < n; i++) {
                    omultip = ob[i];
                    for (icol = 0; icol < n; icol++) {
                        omultip -= oA[i, icol] * x1[icol];
                    }
                    // The inner loop subtracted the whole row, diagonal included, so a_ii x_i is
                    // added back before dividing: the new value is (b_i - sum over j != i of a_ij
                    // x_j) / a_ii.
                    omultip = (omultip + oA[i, i] * x1[i]) / oA[i, i];
                    // error sums the squared changes of this sweep. For A = [2], b = [4], the
                    // first sweep gives x = 2 with error 2, and the second gives error 0 and
                    // stops.
                    error += Math.Pow(omultip - x1[i], 2.0);
                    x1[i] = omultip;
                }
                error = Math.Sqrt(error);
            } while (istep < maxstep && error > prec);

            return x1;
        }

        // scaler product of 2 Tensors (vectors)
        public static double Product(Tensor oa, Tensor ob) {
            // Dot product of two vectors of equal length; for (1,2,3) and (4,5,6) it returns 32.
            if (oa.which_order != 1 || ob.which_order != 1) { throw new Exception("product: invalid Tensor order!"); }
            if (oa.how_many_lines != ob.how_many_lines) { throw new Exception("product: invalid Tensor size!"); }

            int i; double oretval = 0;
            for (i = 0; i < oa.how_many_lines; i++) { oretval += oa[i] * ob[i]; }
            return oretval;
        }

        // procedure generates random 2D Tensor (matrix)
        public static void randomize(Tensor oa, double omin, double omax, bool otype) {
            // With otype true the fill is symmetric, so vectors are rejected and every used
            // dimension must be equal.
            if (otype == true) {
                if (oa.which_order == 1) { throw new Exception("randomize: no diagonally symetry for 1st oder Tensor!!"); }
                if (oa.which_order == 2 && oa.how_many_lines != oa.how_many_columns) { throw new Exception("randomize: no diagonally symetry for non-square Tensor!!"); }
                if (oa.which_order == 3) { if (oa.how_many_lines != oa.how_many_columns || oa.how_many_lines != oa.how_many_lines2) { throw new Exception("randomize: no diagonally symetry for non-square Tensor!!"); } }
                if (oa.which_order == 4) { if (oa.how_many_lines != oa.how_many_columns || oa.how_many_lines != oa.how_many_lines2 || oa.how_many_lines != oa.how_many_columns2) { throw new Exception("randomize: no diagonally symetry for non-square Tensor!!"); } }
            }
            int k, l, m, n;
            // A new Random is created on each call, and each value is NextDouble scaled into the
            // range from omin up to omax.
            Random ogen = new Random();
            switch (oa.which_order) {
                case 1: for (k = 0; k < oa.how_many_lines; k++) { oa[k] = ogen.NextDouble() * (omax - omin) + omin; }
                    break;
                case 2: if (otype == true) {
                        // Only the upper triangle is drawn, and each off-diagonal value is copied
                        // to its mirror, so oa[k,l] equals oa[l,k].
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = k; l < oa.how_many_columns; l++) {
                                oa[k, l] = ogen.NextDouble() * (omax - omin) + omin;
                                if (k != l) { oa[l, k] = oa[k, l]; }
                            }
                        }
                    } else {
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = 0; l < oa.how_many_columns; l++) {
                                oa[k, l] = ogen.NextDouble() * (omax - omin) + omin;
                            }
                        }
                    }
                    break;
                case 3:
                    if (otype == true) {
                        // Draws for k <= l <= m and copies each value into the two positions with
                        // the first pair or the last pair of indices exchanged.
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = k; l < oa.how_many_columns; l++) {
                                for (m = l; m < oa.how_many_lines2; m++) {
                                    oa[k, l, m] = ogen.NextDouble() * (omax - omin) + omin;
                                    if (k != l || k != m) { oa[l, k, m] = oa[k, l, m]; oa[k, m, l] = oa[k, l, m]; }
                                }
                            }
                        }
                    } else {
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = 0; l < oa.how_many_columns; l++) {
                                for (m = 0; m < oa.how_many_lines2; m++) {
                                    oa[k, l, m] = ogen.NextDouble() * (omax - omin) + omin;
                                }
                            }
                        }
                    }
                    break;
                case 4:
                    if (otype == true) {
                        // Draws for k <= l <= m <= n and copies each value into three positions
                        // with the first pair, the last pair, or both pairs exchanged.
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = k; l < oa.how_many_columns; l++) {
                                for (m = l; m < oa.how_many_lines2; m++) {
                                    for (n = m; n < oa.how_many_columns2; n++) {
                                        oa[k, l, m, n] = ogen.NextDouble() * (omax - omin) + omin;
                                        if (k != l || k != m || k != n) { oa[l, k, m, n] = oa[k, l, m, n]; oa[l, k, n, m] = oa[k, l, m, n]; oa[k, l, n, m] = oa[k, l, m, n]; }
                                    }
                                }
                            }
                        }
                    } else {
                        for (k = 0; k < oa.how_many_lines; k++) {
                            for (l = 0; l < oa.how_many_columns; l++) {
                                for (m = 0; m < oa.how_many_lines2; m++) {
                                    for (n = 0; n < oa.how_many_columns2; n++) {
                                        oa[k, l, m, n] = ogen.NextDouble() * (omax - omin) + omin;
                                    }
                                }
                            }
                        }
                    }
                    break;
                default: throw new Exception("Tensor: randomize: invalid Tensors order!");
            }
        }

        /// <summary>
        /// Adds owhat into owhere with its top-left corner at (oline, ocolumn); existing values are
        /// summed, not replaced. A 2x2 block at (1,1) updates rows 1 to 2 and columns 1 to 2.
        /// </summary>
        public static void localize(Tensor owhere, Tensor owhat, int oline, int ocolumn) {
            if (owhere.which_order != 2 && owhat.which_order != 2) { throw new Exception("localize: no second order Tensors!!"); }
            // The block must fit: each offset plus the block size may equal, but not exceed, the
            // matching dimension of owhere.
            if ((owhat.how_many_lines + oline) > owhere.how_many_lines || (owhat.how_many_columns + ocolumn) > owhere.how_many_columns) { throw new Exception("localize: invalid size of \"what\" Tensor!"); }
            for (int i = 0; i < owhat.how_many_lines; i++) {
                for (int j = 0; j < owhat.how_many_columns; j++) {
                    owhere[i + oline, j + ocolumn] = owhere[i + oline, j + ocolumn] + owhat[i, j];
                }
            }
        }

        /// <summary>
        /// In-place LU decomposition with row pivoting. Afterwards the strict lower part of a holds
        /// L (unit diagonal implied) and the upper part holds U of the row-permuted matrix. indx[j]
        /// records the row swapped into position j, and d is +1 or -1 for an even or odd number of
        /// swaps.
        /// </summary>
        public static void ludcmp(double[][] a, int n, int[] indx, out double d)  // from Press et al.
        {
            int i, imax = 0, j, k;
            double big, dum, sum, temp;
            // vv[i] is 1 over the largest absolute entry in row i, so pivots are compared relative
            // to their own row's scale; a row of zeros throws.
            double[] vv = new double[n];
            d = 1.0;
            for (i = 0; i < n; i++) {
                big = 0.0;
                for (j = 0; j < n; j++) if ((temp = Math.Abs(a[i][j])) > big) big = temp;
                if (big == 0.0) throw new Exception("Singular matrix in routine ludcmp!!!");
                vv[i] = 1.0 / big;
            }
            for (j = 0; j < n; j++) {
                // For column j, the U entries above the diagonal are finished first, using L and U
                // values from earlier columns.
                for (i = 0; i < j; i++) {
                    sum = a[i][j];
                    for (k = 0; k < i; k++) sum -= a[i][k] * a[k][j];
                    a[i][j] = sum;
                }
                big = 0.0;
                // Entries on and below the diagonal are reduced the same way, and the one with the
                // largest scaled magnitude becomes the pivot; because of >=, the last row wins a
                // tie.
                for (i = j; i < n; i++) {
                    sum = a[i][j];
                    for (k = 0; k < j; k++)
                        sum -= a[i][k] * a[k][j];
                    a[i][j] = sum;
                    if ((dum = vv[i] * Math.Abs(sum)) >= big) {
                        big = dum;
                        imax = i;
                    }
                }
                // Whole rows are swapped so that the L multipliers already stored move with their
                // rows; d flips sign and the row scale factor follows the row.
                if (j != imax) {
                    for (k = 0; k < n; k++) {
                        dum = a[imax][k];
                        a[imax][k] = a[j][k];
                        a[j][k] = dum;
                    }
                    d = -d;
                    vv[imax] = vv[j];
                }
                indx[j] = imax;
                // An exactly zero pivot is replaced by Constants.ZERO so that the division below
                // is defined, instead of throwing.
                if (a[j][j] == 0.0) a[j][j] = Constants.ZERO;
                // Divides the entries below the pivot by it to form the L multipliers; the last
                // column has nothing below its pivot.
                if (j != (n - 1)) {
                    dum = 1.0 / a[j][j];
                    for (i = j + 1; i < n; i++) a[i][j] *= dum;
                }
            }
        }

        /// <summary>
        /// Solves A x = b from the ludcmp factors and indx, overwriting b with x. a and indx are
        /// only read, so the inversion routines reuse one factorisation for every unit column.
        /// </summary>
        public static void lubksb(double[][] a, int n, int[] indx, double[] b) {
            // ii stays -1 until the first nonzero entry of the permuted b. After that, forward
            // sums start at ii, skipping leading zeros that would add nothing.
            int i, ii = -1, ip, j;
            double sum;
            for (i = 0; i < n; i++) {
                // Applies ludcmp's row swaps in the same order: b[ip] is taken out and b[i] is
                // moved into its slot.
                ip = indx[i];
                sum = b[ip];
                b[ip] = b[i];
                if (ii >= 0)
                    for (j = ii; j < i; j++) sum -= a[i][j] * b[j];
                else if (sum != 0.0)
                    ii = i;
                b[i] = sum;
            }
            // Back substitution with U, dividing by the diagonal that ludcmp left in a.
            for (i = n - 1; i > -1; i--) {
                sum = b[i];
                for (j = i + 1; j < n; j++) sum -= a[i][j] * b[j];
                b[i] = sum / a[i][i];
            }
        }

        // works only for 2nd order square nonnegative definite tensors
        public Tensor InverseMatrix() {  // from Numerical Recipes
            // Copies this matrix into a jagged array, factorises it once, then solves against each
            // unit column e_j; the solution is column j of the inverse. This tensor is left
            // unchanged and the inverse is returned as a new matrix.
            if (order != 2) { throw new Exception("InverseMatrix: no second order Tensor!"); }
            if (n_lines != n_columns) { throw new Exception("InverseMatrix: non-square Tensor!"); }

            int i, j;
            int matrix_size = n_lines;
            Tensor ores = new Tensor(matrix_size, matrix_size);
            double[][] m, mm;
            m = new double[matrix_size][];
            mm = new double[matrix_size][];
            for (i = 0; i < matrix_size; i++) {
                m[i] = new double[matrix_size];
                mm[i] = new double[matrix_size];
                for (j = 0; j < matrix_size; j++) m[i][j] = value(i, j);
            }

            int[] indx;
            double d;
            double[] col = new double[matrix_size];
            indx = new int[matrix_size];
            ludcmp(m, matrix_size, indx, out d);
            for (j = 0; j < matrix_size; j++) {
                // col is reset to e_j for every column, because lubksb overwrites it with the
                // solution.
                for (i = 0; i < matrix_size; i++) col[i] = 0.0;
                col[j] = 1.0;
                lubksb(m, matrix_size, indx, col);  // in 'col' should be now column of 'm' inverse
                for (i = 0; i < matrix_size; i++) mm[i][j] = col[i];
            }
            for (i = 0; i < matrix_size; i++) {
                for (j = 0; j < matrix_size; j++) {
                    ores[i, j] = mm[i][j];
                }
            }
            return ores;  // in 'm' originaly stored matrix has been changed to its LU decomposition (!)
        }

        // works only for 2nd order square nonnegative definite tensors
        public static void inverse(Tensor oa) {  // from Numerical Recipes
            // Same steps as InverseMatrix, but the inverse is written back into oa, replacing its
            // entries.
            if (oa.which_order != 2) { throw new Exception("inverse: no second order Tensor!"); }
            if (oa.how_many_lines != oa.how_many_columns) { throw new Exception("inverse: non-square Tensor!"); }
            int i, j;
            int matrix_size = oa.how_many_lines;
            double[][] m, mm;
            m = new double[matrix_size][];
            mm = new double[matrix_size][];
            for (i = 0; i < matrix_size; i++) {
                m[i] = new double[matrix_size];
                mm[i] = new double[matrix_size];
                for (j = 0; j < matrix_size; j++) m[i][j] = oa.value(i, j);
            }

            int[] indx;
            double d;
            double[] col = new double[matrix_size];
            indx = new int[matrix_size];
            ludcmp(m, matrix_size, indx, out d);
            for (j = 0; j < matrix_size; j++) {
                for (i = 0; i < matrix_size; i++) col[i] = 0.0;
                col[j] = 1.0;
                lubksb(m, matrix_size, indx, col);  // in 'col' should be now column of 'm' inverse
                for (i = 0; i < matrix_size; i++) mm[i][j] = col[i];
            }
            for (i = 0; i < matrix_size; i++) for (j = 0; j < matrix_size; j++) oa[i, j] = mm[i][j];
        }


        public static void converse_C(Tensor o4, Tensor o2) {
            // Copies a 3x3x3x3 tensor into a 6x6 matrix without scaling. The pair (i,j) maps to
            // row im and the pair (k,l) to column jm: 0 to 2 for the diagonal pairs, then 3 =
            // (1,2), 4 = (0,2), 5 = (0,1).
            if (o4.which_order != 4 || o2.which_order != 2) { throw new Exception("converse_C: invalid Tensor order!"); }
            if (o4.how_many_lines != 3 || o4.how_many_columns != 3 || o4.how_many_lines2 != 3 ||
                o4.how_many_columns2 != 3 || o2.how_many_lines != 6 || o2.how_many_columns != 6) { throw new Exception("converse_C: invalid Tensor size!"); }
            int i, j, k, l, im, jm;  // it takes elements of fourth order stiffness (or stress) tensor, and fills it into the appropriate place in second order Tensor

            i = j = k = l = im = jm = 0;

            for (i = 0; i < 3; i++) {
                for (j = 0; j < 3; j++) {
                    for (k = 0; k < 3; k++) {
                        for (l = 0; l < 3; l++) {
                            // Each of the nine (i,j) pairs matches exactly one of these tests, as
                            // does each (k,l) pair, so im and jm are set afresh on every pass.
                            if (i == 0 && j == 0) { im = 0; }
                            if (k == 0 && l == 0) { jm = 0; }
                            if (i == 1 && j == 1) { im = 1; }
                            if (k == 1 && l == 1) { jm = 1; }
                            if (i == 2 && j == 2) { im = 2; }
                            if (k == 2 && l == 2) { jm = 2; }
                            if (i == 0 && j == 1) { im = 5; }
                            if (k == 0 && l == 1) { jm = 5; }
                            if (i == 1 && j == 2) { im = 3; }
                            if (k == 1 && l == 2) { jm = 3; }
                            if (i == 0 && j == 2) { im = 4; }
                            if (k == 0 && l == 2) { jm = 4; }
                            if (j == 0 && i == 1) { im = 5; }
                            if (l == 0 && k == 1) { jm = 5; }
                            if (j == 1 && i == 2) { im = 3; }
                            if (l == 1 && k == 2) { jm = 3; }
                            if (j == 0 && i == 2) { im = 4; }
                            if (l == 0 && k == 2) { jm = 4; }
                            // Both orderings of a pair reach the same cell, so the value read last
                            // wins: with ascending loops, o2[3,3] ends up as o4[2,1,2,1].
                            o2[im, jm] = o4[i, j, k, l];
                        }
                    }
                }
            }
        }

        public static void converse_T(Tensor o4, Tensor o2) {
            // Same index mapping as converse_C, but any value whose row pair has i != j is
            // doubled.
            if (o4.which_order != 4 || o2.which_order != 2) { throw new Exception("converse_T: invalid Tensor order!"); }
            if (o4.how_many_lines != 3 || o4.how_many_columns != 3 || o4.how_many_lines2 != 3 ||
                o4.how_many_columns2 != 3 || o2.how_many_lines != 6 || o2.how_many_columns != 6) { throw new Exception("converse_T: invalid Tensor size!"); }
            int i, j, k, l, im, jm;  // it takes elements of fourth order stiffness (or stress) tensor, and fills it into the appropriate place in second order Tensor

            i = j = k = l = im = jm = 0;

            for (i = 0; i < 3; i++) {
                for (j = 0; j < 3; j++) {
                    for (k = 0; k < 3; k++) {
                        for (l = 0; l < 3; l++) {
                            if (i == 0 && j == 0) { im = 0; }
                            if (k == 0 && l == 0) { jm = 0; }
                            if (i == 1 && j == 1) { im = 1; }
                            if (k == 1 && l == 1) { jm = 1; }
                            if (i == 2 && j == 2) { im = 2; }
                            if (k == 2 && l == 2) { jm = 2; }
                            if (i == 0 && j == 1) { im = 5; }
                            if (k == 0 && l == 1) { jm = 5; }
                            if (i == 1 && j == 2) { im = 3; }
                            if (k == 1 && l == 2) { jm = 3; }
                            if (i == 0 && j == 2) { im = 4; }
                            if (k == 0 && l == 2) { jm = 4; }
                            if (j == 0 && i == 1) { im = 5; }
                            if (l == 0 && k == 1) { jm = 5; }
                            if (j == 1 && i == 2) { im = 3; }
                            if (l == 1 && k == 2) { jm = 3; }
                            if (j == 0 && i == 2) { im = 4; }
                            if (l == 0 && k == 2) { jm = 4; }
                            // The four tests reduce to one rule: copy when i == j, double when i
                            // != j, whatever k and l are. So o2[3,0] = 2*o4[2,1,0,0] while o2[0,3]
                            // = o4[0,0,2,1].
                            if (i == j && k == l) { o2[im, jm] = o4[i, j, k, l]; }
                            if (i == j && k != l) { o2[im, jm] = o4[i, j, k, l]; }
                            if (i != j && k == l) { o2[im, jm] = 2 * o4[i, j, k, l]; }
                            if (i != j && k != l) { o2[im, jm] = 2 * o4[i, j, k, l]; }
                        }
                    }
                }
            }
        }

        public static void back_converse_C(Tensor o2, Tensor o4) {
            // Reverse of converse_C: each 6x6 entry is written unscaled to all four orderings
            // (i,j,k,l), (i,j,l,k), (j,i,k,l), (j,i,l,k), so the result has both minor symmetries.
            if (o4.which_order != 4 || o2.which_order != 2) { throw new Exception("back_converse_C: invalid Tensor order!"); }
            if (o4.how_many_lines != 3 || o4.how_many_columns != 3 || o4.how_many_lines2 != 3 ||
                o4.how_many_columns2 != 3 || o2.how_many_lines != 6 || o2.how_many_columns != 6) { throw new Exception("back_converse_C: invalid Tensor size!"); }
            int i, j, k, l, im, jm;  // it takes elements of fourth order stiffness (or stress) tensor, and fills it into the appropriate place in second order Tensor

            i = j = k = l = im = jm = 0;

            for (im = 0; im < 6; im++) {
                for (jm = 0; jm < 6; jm++) {
                    // im picks the pair (i,j) and jm the pair (k,l); every value from 0 to 5 has a
                    // branch, so both pairs are set before the writes.
                    if (im == 0) { i = j = 0; }
                    if (jm == 0) { l = k = 0; }
                    if (im == 1) { i = j = 1; }
                    if (jm == 1) { l = k = 1; }
                    if (im == 2) { i = j = 2; }
                    if (jm == 2) { l = k = 2; }
                    if (im == 3) {
                        i = 1;
                        j = 2;
                    }

                    if (jm == 3) {
                        k = 1;
                        l = 2;
                    }

                    if (im == 4) {
                        i = 0;
                        j = 2;
                    }

                    if (jm == 4) {
                        k = 0;
                        l = 2;
                    }

                    if (im == 5) {
                        i = 0;
                        j = 1;
                    }

                    if (jm == 5) {
                        k = 0;
                        l = 1;
                    }

                    // For diagonal pairs such as im = jm = 0, all four writes hit the same cell.
                    o4[i, j, k, l] = o2[im, jm];
                    o4[i, j, l, k] = o2[im, jm];
                    o4[j, i, k, l] = o2[im, jm];
                    o4[j, i, l, k] = o2[im, jm];
                }
            }
        }

        public static void back_converse_T(Tensor o2, Tensor o4) {
            // Reverse of converse_T: an entry whose row index im is 3 to 5 is halved before being
            // spread over the four symmetric positions. So o2[3,0] = 2 gives o4[1,2,0,0] =
            // o4[2,1,0,0] = 1.
            if (o4.which_order != 4 || o2.which_order != 2) { throw new Exception("back_converse_T: invalid Tensor order!"); }
            if (o4.how_many_lines != 3 || o4.how_many_columns != 3 || o4.how_many_lines2 != 3 ||
                o4.how_many_columns2 != 3 || o2.how_many_lines != 6 || o2.how_many_columns != 6) { throw new Exception("back_converse_T: invalid Tensor size!"); }
            int i, j, k, l, im, jm;

            i = j = k = l = im = jm = 0;

            for (im = 0; im < 6; im++) {
                for (jm = 0; jm < 6; jm++) {
                    if (im == 0) { i = j = 0; }
                    if (jm == 0) { l = k = 0; }
                    if (im == 1) { i = j = 1; }
                    if (jm == 1) { l = k = 1; }
                    if (im == 2) { i = j = 2; }
                    if (jm == 2) { l = k = 2; }
                    if (im == 3) {
                        i = 1;
                        j = 2;
                    }

                    if (jm == 3) {
                        k = 1;
                        l = 2;
                    }

                    if (im == 4) {
                        i = 0;
                        j = 2;
                    }

                    if (jm == 4) {
                        k = 0;
                        l = 2;
                    }

                    if (im == 5) {
                        i = 0;
                        j = 1;
                    }

                    if (jm == 5) {
                        k = 0;
                        l = 1;
                    }

                    // Only i against j decides the factor: the first two branches copy and the
                    // last two halve, whatever k and l are.
                    if (i == j && k == l) {
                        o4[i, j, k, l] = o2[im, jm];
                        o4[i, j, l, k] = o2[im, jm];
                        o4[j, i, k, l] = o2[im, jm];
                        o4[j, i, l, k] = o2[im, jm];
                    }
                    if (i == j && k != l) {
                        o4[i, j, k, l] = o2[im, jm];
                        o4[i, j, l, k] = o2[im, jm];
                        o4[j, i, k, l] = o2[im, jm];
                        o4[j, i, l, k] = o2[im, jm];
                    }
                    if (i != j && k == l) {
                        o4[i, j, k, l] = 0.5 * o2[im, jm];
                        o4[i, j, l, k] = 0.5 * o2[im, jm];
                        o4[j, i, k, l] = 0.5 * o2[im, jm];
                        o4[j, i, l, k] = 0.5 * o2[im, jm];
                    }
                    if (i != j && k != l) {
                        o4[i, j, k, l] = 0.5 * o2[im, jm];
                        o4[i, j, l, k] = 0.5 * o2[im, jm];
                        o4[j, i, k, l] = 0.5 * o2[im, jm];
                        o4[j, i, l, k] = 0.5 * o2[im, jm];
                    }
                }
            }
        }

        /// <summary>
        /// Kronecker delta, 1 for equal indices and 0 otherwise; the isotropic tensors below are
        /// built from it.
        /// </summary>
        public static int delta(int o, int p) {
            if (o == p) { return 1; } else { return 0; }
        }

        /// <summary>
        /// Isotropic stiffness C_ijkl = obulk d_ij d_kl + oshear (d_ik d_jl + d_il d_jk). For E =
        /// 200 and nu = 0.25: oshear = 80 and obulk = 80, so C_0000 = 240, C_0011 = 80 and C_0101 =
        /// 80. At nu = 0.5 the obulk denominator is zero.
        /// </summary>
        public static Tensor StiffnessTensor(double elastic_modulus, double nu) { // Hook law
            Tensor ostif = new Tensor(3, 3, 3, 3);
            double oshear, obulk;
            oshear = elastic_modulus / (2.0 * (1.0 + nu));
            obulk = 2.0 * oshear * nu / (1.0 - 2.0 * nu);

            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    for (int k = 0; k < 3; k++) {
                        for (int l = 0; l < 3; l++) {
                            ostif[i, j, k, l] = obulk * Tensor.delta(i, j) * Tensor.delta(k, l) + oshear * Tensor.delta(i, k) * Tensor.delta(j, l) +
                                oshear * Tensor.delta(i, l) * Tensor.delta(j, k);
                        }
                    }
                }
            }
            return ostif;
        }

        /// <summary>
        /// Six-component isotropic stiffness with prefactor E/((1+nu)(1-2nu)). For E = 200 and nu =
        /// 0.25 the prefactor is 320, giving 240 on the normal diagonal and 80 off it. The shear
        /// diagonal is 80, the same values as StiffnessTensor. Normal-shear coupling entries stay
        /// zero from the constructor.
        /// </summary>
        public static Tensor StiffnessMatrix(double elastic_modulus, double nu) { // Matrix representation of stiffness tensor
            Tensor ostif = new Tensor(6, 6);
            double prefactor = elastic_modulus / ((1 + nu) * (1 - 2 * nu));

            ostif[0, 0] = ostif[1, 1] = ostif[2, 2] = prefactor * (1 - nu);
            ostif[0, 1] = ostif[1, 0] = nu * prefactor;
            ostif[0, 2] = ostif[2, 0] = ostif[1, 2] = ostif[2, 1] = prefactor * nu;

            ostif[3, 3] = ostif[4, 4] = ostif[5, 5] = prefactor * (1 - 2 * nu) / 2.0;

            return ostif;
        }

        /// <summary>
        /// Isotropic compliance S_ijkl = (1+nu)/E times the symmetrised identity, minus nu/E d_ij
        /// d_kl. This gives S_0000 = 1/E, S_0011 = -nu/E and S_0101 = (1+nu)/(2E).
        /// </summary>
        public static Tensor ComplianceTensor(double elastic_modulus, double nu) {
            Tensor ocomp = new Tensor(3, 3, 3, 3);
            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    for (int k = 0; k < 3; k++) {
                        for (int l = 0; l < 3; l++) {
                            ocomp[i, j, k, l] = (1.0 + nu) / (elastic_modulus) * (0.5 * (delta(i, k) * delta(j, l) + delta(i, l) * delta(j, k)) - nu / (1.0 + nu) *
                                delta(i, j) * delta(k, l));
                        }
                    }
                }
            }
            return ocomp;
        }

        /// <summary>
        /// 1/E and -nu/E fill the normal block; 2(1+nu)/E fills the shear diagonal. For E = 200 and
        /// nu = 0.25 these are 0.005, -0.00125 and 0.0125 = 1/80, the reciprocal of the 80 in
        /// StiffnessMatrix.
        /// </summary>
        public static Tensor ComplianceMatrix(double elastic_modulus, double nu) {
            Tensor ocomp = new Tensor(6, 6);
            ocomp[0, 0] = ocomp[1, 1] = ocomp[2, 2] = 1.0 / elastic_modulus;
            ocomp[0, 1] = ocomp[1, 0] = -nu / elastic_modulus;
            ocomp[0, 2] = ocomp[2, 0] = ocomp[1, 2] = ocomp[2, 1] = -nu / elastic_modulus;
            ocomp[3, 3] = ocomp[4, 4] = ocomp[5, 5] = 2.0 * (1.0 + nu) / elastic_modulus;
            return ocomp;
        }



        /// <summary>
        /// Orthotropic stiffness from nine constants. The normal 3x3 block is closed-form over the
        /// common denominator prefactor, and za, zb, zc each scale a Poisson ratio by a ratio of
        /// moduli. The shear diagonal takes G23, G31 and G12 directly in slots 3, 4 and 5.
        /// </summary>
        public static Tensor StiffnessMatrix(double E11, double E22, double E33, double nu12, double nu13, double nu23, double G23, double G31, double G12) {
            Tensor ostif = new Tensor(6, 6);
            double prefactor;
            double za = nu12 * E11 / E22, zb = nu13 * E11 / E33, zc = nu23 * E22 / E33;

            // With all moduli equal to E and all ratios equal to nu, this reduces to
            // (1+nu)^2(1-2nu), which is 0.78125 for nu = 0.25. Then ostif[0,0] =
            // E(1-nu)/((1+nu)(1-2nu)), matching the isotropic matrix.
            prefactor = 1.0 - (nu12 * za + nu13 * zb + nu23 * zc) - (nu12 * nu23 * zb + za * zc * nu13);

            ostif[0, 0] = E11 * (1.0 - zc * nu23) / prefactor;
            ostif[0, 1] = ostif[1, 0] = E11 * (nu12 + nu13 * zc) / prefactor;
            ostif[0, 2] = ostif[2, 0] = E11 * (nu13 + nu12 * nu23) / prefactor;

            ostif[1, 1] = E22 * (1.0 - zb * nu13) / prefactor;
            ostif[1, 2] = ostif[2, 1] = E22 * (nu23 + za * nu13) / prefactor;

            ostif[2, 2] = E33 * (1.0 - nu12 * za) / prefactor;

            ostif[3, 3] = G23;
            ostif[4, 4] = G31;
            ostif[5, 5] = G12;

            return ostif;
        }

        /// <summary>
        /// Orthotropic compliance: reciprocal moduli on the normal diagonal, off-diagonals
        /// -nu12/E22, -nu13/E33 and -nu23/E33 placed symmetrically, and reciprocal shear moduli in
        /// slots 3, 4 and 5.
        /// </summary>
        public static Tensor ComplianceMatrix(double E11, double E22, double E33, double nu12, double nu13, double nu23, double G23, double G31, double G12) {
            Tensor ocomp = new Tensor(6, 6);
            ocomp[0, 0] = 1.0 / E11;
            ocomp[0, 1] = ocomp[1, 0] = -nu12 / E22;
            ocomp[0, 2] = ocomp[2, 0] = -nu13 / E33;

            ocomp[1, 1] = 1.0 / E22;
            ocomp[1, 2] = ocomp[2, 1] = -nu23 / E33;

            ocomp[2, 2] = 1.0 / E33;

            ocomp[3, 3] = 1.0 / G23;
            ocomp[4, 4] = 1.0 / G31;
            ocomp[5, 5] = 1.0 / G12;

            return ocomp;
        }

        /// <summary>
        /// Double contraction A_ij B_ij over the leading 3x3 block only. Both arguments must be
        /// matrices at least 3x3, otherwise the indexer throws; two 3x3 identities give 3.
        /// </summary>
        public static double EinsteinSumIJxIJ(Tensor oleft, Tensor oright) {
            int i, j;
            double result = 0;
            for (i = 0; i < 3; i++) {
                for (j = 0; j < 3; j++) {
                    result += oleft[i, j] * oright[i, j];
                }
            }
            return result;
        }

        /// <summary>
        /// Writes s, then an optional shape line, then the entries in E03 format (scientific, three
        /// decimals) separated by tabs. Higher orders print nested blocks separated by blank lines.
        /// </summary>
        public void Print(string s, ILog log, bool print_tensor_size) {
            log.WriteLine(s);
            int i, j, k, l;
            switch (order) {
                case 1:
                    if (print_tensor_size) {
                        log.WriteLine("order " + order.ToString() + ", lines" + n_lines.ToString());
                    }
                    for (i = 0; i < n_lines; i++) {
                        log.Write(value(i).ToString("E03") + "\t");
                    }
                    log.WriteLine();
                    break;
                case 2:
                    if (print_tensor_size) {
                        log.WriteLine("order " + order.ToString() + ", lines" + n_lines.ToString() + ", columns" + n_columns.ToString());
                    }
                    for (i = 0; i < n_lines; i++) {
                        for (j = 0; j < n_columns; j++) {
                            log.Write(value(i, j).ToString("E03") + "\t");
                        }
                        log.WriteLine();
                    }
                    log.WriteLine();
                    break;
                case 3:
                    if (print_tensor_size) {
                        log.WriteLine("order " + order.ToString() + ", lines" + n_lines.ToString() + ", columns" + n_columns.ToString()
                            + ", lines^2" + n_lines2.ToString());
                    }
                    for (i = 0; i < n_lines; i++) {
                        for (j = 0; j < n_columns; j++) {
                            for (k = 0; k < n_lines2; k++) {
                                log.Write(value(i, j, k).ToString("E03") + "\t");
                            }
                            log.WriteLine();
                        }
                        log.WriteLine();
                    }
                    log.WriteLine();
                    break;
                case 4:
                    if (print_tensor_size) {
                        log.WriteLine("order " + order.ToString() + ", lines" + n_lines.ToString() + ", columns" + n_columns.ToString()
                            + ", lines^2" + n_lines2.ToString() + ", columns^2" + n_columns2.ToString());
                    }
                    for (i = 0; i < n_lines; i++) {
                        for (j = 0; j < n_columns; j++) {
                            for (k = 0; k < n_lines2; k++) {
                                for (l = 0; l < n_columns2; l++) {
                                    log.Write(value(i, j, k, l).ToString("E03") + "\t");
                                }
                                log.WriteLine();
                            }
                            log.WriteLine();
                        }
                        log.WriteLine();
                    }
                    log.WriteLine();
                    break;
                default:
                    throw new Exception("Tensor: Print: invalid Tensor order!\n");
            }
        }



        /// <summary>
        /// Zeroes every entry; the nested offsets visit exactly the positions a flat pass over the
        /// array would.
        /// </summary>
        public void Clear() {
            switch (order) {
                case 1: for (int i = 0; i < n_lines; i++) { x[i] = 0; }
                    break;
                case 2: for (int i = 0; i < n_lines; i++) { for (int j = 0; j < n_columns; j++) { x[i * n_columns + j] = 0; } }
                    break;
                case 3: for (int i = 0; i < n_lines; i++) { for (int j = 0; j < n_columns; j++) { for (int k = 0; k < n_lines2; k++) { x[i * n_columns * n_lines2 + j * n_lines2 + k] = 0; } } }
                    break;
                case 4: for (int i = 0; i < n_lines; i++) { for (int j = 0; j < n_columns; j++) { for (int k = 0; k < n_lines2; k++) { for (int l = 0; l < n_columns2; l++) { x[i * n_columns * n_lines2 * n_columns2 + j * n_lines2 * n_columns2 + k * n_columns2 + l] = 0; } } } }
                    break;
                default:
                    throw new Exception("Tensor: Clear: invalid Tensors order!\n");
            }
        }

        /// <summary>
        /// Overwrites this square matrix with the identity; Jacobi calls it so that the
        /// eigenvectors start from no rotation.
        /// </summary>
        public void Identity() {
            if (order != 2) { throw new Exception("Identity: no second order Tensor!\n"); }
            if (n_lines != n_columns) { throw new Exception("Identity: non-square Tensor!\n"); }
            for (int i = 0; i < n_lines; i++) {
                for (int j = 0; j < n_lines; j++) {
                    if (i == j) { x[i * n_columns + j] = 1; } else { x[i * n_columns + j] = 0; }
                }
            }
        }

        public static Tensor GetIdentityTensor(int size) {
            Tensor res = new Tensor(size, size);
            res.Identity();
            return res;
        }

        /// <summary>
        /// Fills every used entry with a single number, whatever the order.
        /// </summary>
        public void SetToValue(double value) {
            switch (order) {
                case 1: for (int i = 0; i < n_lines; i++) { x[i] = value; }
                    break;
                case 2: for (int i = 0; i < n_lines * n_columns; i++) { x[i] = value; }
                    break;
                case 3: for (int i = 0; i < n_lines * n_columns * n_lines2; i++) { x[i] = value; }
                    break;
                case 4: for (int i = 0; i < n_lines * n_columns * n_lines2 * n_columns2; i++) { x[i] = value; }
                    break;
                default: throw new Exception("Tensor: SetToValue(double value): wrong order!\n ");
            }
        }

        /// <summary>
        /// A vector becomes a 1 x n matrix with the same entries, and a matrix becomes its
        /// n_columns x n_lines transpose. Both candidate results are allocated before the switch,
        /// and the one matching the order is returned.
        /// </summary>
        public Tensor Transposition() {
            Tensor otensor = new Tensor(1, n_lines);
            Tensor oresult = new Tensor(n_columns, n_lines);

            switch (order) {
                case 1: for (int i = 0; i < n_lines; i++) { otensor.x[i] = x[i]; }
                    return otensor;
                // Entry (i,j) moves to (j,i) in the result, whose rows have n_lines entries.
                case 2: for (int i = 0; i < n_lines; i++) { for (int j = 0; j < n_columns; j++) { oresult.x[j * n_lines + i] = x[i * n_columns + j]; } }
                    return oresult;
                default:
                    throw new Exception("Tensor: Transposition: invalid Tensor order!\n");
            }
        }

        /// <summary>
        /// Trace of a 3x3 matrix: x[0], x[4] and x[8] are the diagonal entries in row-major
        /// storage.
        /// </summary>
        public double InvariantI1() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: InvariantI1: invalid Tensor size!"); }
            return (x[0] + x[4] + x[8]);
        }

        /// <summary>
        /// Subtracts the diagonal mean from each diagonal entry of a copy; diag(3,0,0) becomes
        /// diag(2,-1,-1).
        /// </summary>
        public Tensor Deviator() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: Deviator: invalid Tensor size!"); }
            double pom; Tensor ores = new Tensor(this);
            pom = (x[0] + x[4] + x[8]) / 3.0;
            for (int i = 0; i < 3; i++) { ores[i, i] -= pom; }
            return ores;
        }

        /// <summary>
        /// Square root of the same sum that InvariantJ2 computes; for diag(3,0,0) that is sqrt(3),
        /// about 1.732.
        /// </summary>
        public double InvariantJ() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: InvariantJ: invalid Tensor size!"); }
            double pom;
            pom = (x[0] + x[4] + x[8]) / 3;
            return Math.Sqrt(0.5 * (Math.Pow(x[0] - pom, 2.0) + x[1] * x[1] + x[2] * x[2] + x[3] * x[3] + Math.Pow(x[4] - pom, 2.0) + x[5] * x[5] +
                x[6] * x[6] + x[7] * x[7] + Math.Pow(x[8] - pom, 2.0)));

        }
        /// <summary>
        /// Half the sum of squares of all nine deviator entries, so (0,1) and (1,0) both count. For
        /// diag(3,0,0) this is 0.5*(4+1+1) = 3.
        /// </summary>
        public double InvariantJ2() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: InvariantJ2: invalid Tensor size!"); }
            double pom;
            pom = (x[0] + x[4] + x[8]) / 3;
            return 0.5 * (Math.Pow(x[0] - pom, 2.0) + x[1] * x[1] + x[2] * x[2] + x[3] * x[3] + Math.Pow(x[4] - pom, 2.0) + x[5] * x[5] + x[6] * x[6] +
                x[7] * x[7] + Math.Pow(x[8] - pom, 2.0));

        }
        /// <summary>
        /// Forms the deviator s on a copy, then computes trace(s*s*s)/3 with the triple loop; for
        /// diag(3,0,0), s = diag(2,-1,-1) and the result is (8-1-1)/3 = 2.
        /// </summary>
        public double InvariantJ3() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: InvariantJ3: invalid Tensor size!"); }
            double pom; Tensor os = new Tensor(this);
            pom = (x[0] + x[4] + x[8]) / 3;
            os.x[0] -= pom;
            os.x[4] -= pom;
            os.x[8] -= pom;
            pom = 0;
            for (int i = 0; i < 3; i++) { for (int j = 0; j < 3; j++) { for (int k = 0; k < 3; k++) { pom += os.x[i * 3 + j] * os.x[j * 3 + k] * os.x[k * 3 + i]; } } }
            return pom / 3.0;
        }

        /// <summary>
        /// sqrt(2 times the sum of squared deviator entries); for diag(3,0,0) that is sqrt(12),
        /// about 3.46.
        /// </summary>
        public double EquivalentDeviatoricStrain() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: EquivalentDeviatoricStrain: invalid Tensor size! \n"); }
            double pom;
            pom = (x[0] + x[4] + x[8]) / 3;
            return Math.Sqrt(2.0 * (Math.Pow(x[0] - pom, 2.0) + x[1] * x[1] + x[2] * x[2] + x[3] * x[3] + Math.Pow(x[4] - pom, 2.0) + x[5] * x[5] +
                x[6] * x[6] + x[7] * x[7] + Math.Pow(x[8] - pom, 2.0)));
        }

        /// <summary>
        /// Trace divided by three, the same mean the invariant routines subtract from the diagonal.
        /// </summary>
        public double MeanStress() {
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("Tensor: MeanStress: invalid Tensor size!"); }
            return (x[0] + x[4] + x[8]) / 3.0;
        }

        public void Jacobi(ref Tensor eigvec, ref Tensor eigval, long n_iter, out long perform_iter, double accuracy, bool sort) {
            // Diagonalises a copy of this matrix by plane rotations and leaves this tensor
            // unchanged. Each sweep visits every upper pair (j,i); any entry not yet below
            // accuracy is removed by a rotation applied to the copy's columns, then its rows, and
            // to eigvec's columns. The caller sizes eigvec and eigval, and their contents are
            // overwritten.
            if (n_lines != n_columns || eigvec.how_many_columns != eigvec.how_many_lines || n_lines != eigvec.how_many_lines || order != 2 ||
                eigvec.which_order != 2 || eigval.which_order != 1 || eigval.how_many_lines != n_lines) { throw new Exception("Tensor: Jacobi: invalid enteries!"); }

            long i, j, k, m, n, nhorni_trojuhelnik;
            long omatsize = n_lines, omax_iter = n_iter;
            double osinus, ocosinus, otangent, pom1, pom2, ref_sqrt, help1, help2;
            Tensor ogeom = new Tensor(this);

            // Number of strictly upper-triangle entries, n(n-1)/2, which is 3 for a 3x3 matrix; a
            // sweep that finds all of them already small ends the iteration.
            nhorni_trojuhelnik = (omatsize * omatsize - omatsize) / 2;

            // identity initialization of eigenvector matrix
            eigvec.Identity();

            // perform_iter receives m: the zero-based index of the sweep that found nothing to
            // rotate, or n_iter if no sweep did.
            for (m = 0; m < omax_iter; m++) {
                n = 0;
                for (j = 0; j < omatsize; j++) {
                    for (i = j + 1; i < omatsize; i++) {
                        // Reads row j, column i with i > j, so only the upper triangle is tested;
                        // each skipped entry counts towards convergence.
                        if (Math.Abs(ogeom.x[j * omatsize + i]) < accuracy) {
                            n++;
                            continue;
                        }

                        // b). evaluation of cos and sin 
                        otangent = ((ogeom.x[i * omatsize + i] - ogeom.x[j * omatsize + j]) / 2.0) / ogeom.x[j * omatsize + i];
                        // otangent is (a_ii - a_jj)/(2 a_ji). The smaller root t = -otangent plus
                        // or minus sqrt(1+otangent^2), sign chosen by otangent, gives cos =
                        // 1/sqrt(1+t^2) and sin = t cos. Equal diagonal entries give t = 1, a
                        // 45-degree rotation.
                        ref_sqrt = Math.Sqrt(1 + otangent * otangent);
                        if (otangent >= 0) { help1 = -otangent + ref_sqrt; } else { help1 = -otangent - ref_sqrt; }
                        ref_sqrt = Math.Sqrt(1 + help1 * help1);
                        ocosinus = 1.0 / ref_sqrt;
                        osinus = help1 * ocosinus;

                        // c). calculation of A' = ZA
                        help1 = j;
                        // help1 and help2 are doubles reused as array offsets and cast back to
                        // long; stepping them by omatsize walks down columns j and i.
                        help2 = i;
                        for (k = 0; k < omatsize; k++) {
                            pom1 = ogeom.x[(long)help1];
                            pom2 = ogeom.x[(long)help2];
                            ogeom.x[(long)help1] = pom1 * ocosinus - pom2 * osinus;
                            ogeom.x[(long)help2] = pom1 * osinus + pom2 * ocosinus;
                            help1 += omatsize;
                            help2 += omatsize;
                        }
                        // The second pass rotates rows j and i, stepping by one along each row;
                        // with the column pass, this applies the rotation on both sides.
                        help1 = j * omatsize;
                        help2 = i * omatsize;
                        for (k = 0; k < omatsize; k++) {
                            pom1 = ogeom.x[(long)help1];
                            pom2 = ogeom.x[(long)help2];
                            ogeom.x[(long)help1] = pom1 * ocosinus - pom2 * osinus;
                            ogeom.x[(long)help2] = pom1 * osinus + pom2 * ocosinus;
                            help1++;
                            help2++;
                        }

                        // d). update of matrix Z
                        help1 = j;
                        // eigvec receives the same column rotation, so its columns become the
                        // eigenvectors that match the copy's diagonal.
                        help2 = i;
                        for (k = 0; k < omatsize; k++) {
                            pom1 = eigvec.x[(long)help1];
                            pom2 = eigvec.x[(long)help2];
                            eigvec.x[(long)help1] = pom1 * ocosinus - pom2 * osinus;
                            eigvec.x[(long)help2] = pom1 * osinus + pom2 * ocosinus;
                            help1 += omatsize;
                            help2 += omatsize;
                        }

                    }
                }
                // Every off-diagonal pair was below accuracy in this sweep, so no rotation
                // happened and the copy is diagonal to that tolerance.
                if (n == nhorni_trojuhelnik) { break; }
            }

            // The loop variable survives the loop, so it reports where the loop stopped.
            perform_iter = m;

            // values evaluation
            for (i = 0; i < omatsize; i++) { eigval.x[i] = ogeom.x[i * omatsize + i]; }

            // sorting
            if (sort) {
                // Selection sort into descending order, moving each eigenvector column with its
                // eigenvalue; because of >=, the last of several equal values is the one picked.
                for (i = 0; i < omatsize - 1; i++) {
                    k = i;
                    help2 = eigval.x[i];
                    for (j = i + 1; j < omatsize; j++) {
                        if (eigval.x[j] >= help2) {
                            k = j;
                            help2 = eigval.x[j];
                        }
                    }
                    if (k != i) {
                        eigval.x[k] = eigval.x[i];
                        eigval.x[i] = help2;
                        for (j = 0; j < omatsize; j++) {
                            help2 = eigvec.x[j * n_columns + i];
                            eigvec.x[j * n_columns + i] = eigvec.x[j * n_columns + k];
                            eigvec.x[j * n_columns + k] = help2;
                        }
                    }
                }
            }
        }

        // method of Cardan formulas, computes eigenvalues of 3x3 symmetric real-value tensor - returns ordered eigenvalues
        public double[] EigenValues() {
            // Trigonometric cubic solution for a 3x3 matrix. p is the diagonal mean, q is half the
            // determinant of A - pI, and D is one sixth of the squared norm of A - pI. D counts
            // the upper off-diagonal entries twice, so the lower triangle is taken to mirror the
            // upper.
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("EigenValues: invalid Tensor size!"); }
            double p, q, D, phi, cosinus, sinus, pom;
            double[] eigval = new double[3];

            p = (x[0] + x[4] + x[8]) / 3.0;
            q = 0.5 * ((x[0] - p) * (x[4] - p) * (x[8] - p) + x[3] * x[7] * x[2] + x[6] * x[1] * x[5] - x[2] * (x[4] - p) * x[6] - x[5] * x[7] *
                (x[0] - p) - (x[8] - p) * x[1] * x[3]);
            D = ((x[0] - p) * (x[0] - p) + (x[4] - p) * (x[4] - p) + (x[8] - p) * (x[8] - p) + 2 * (x[1] * x[1] + x[2] * x[2] + x[5] * x[5])) / 6.0;

            // D^3 - q^2 is non-negative when all three roots are real; rounding can push it
            // slightly below zero, which the later branch accepts down to -Constants.ZERO.
            double precision = D * D * D - q * q;

            // D and q both zero means A - pI is zero, so all three roots equal p.
            if (D == q && D == 0) { eigval[0] = eigval[1] = eigval[2] = p; return eigval; }

            if (precision >= 0) {
                // phi is one third of atan(sqrt(D^3-q^2)/q), and a zero q makes the quotient
                // infinite, so phi = pi/6. For diag(3,1,2): p = 2, q = 0 and D = 1/3, so sqrt(D)
                // is about 0.577 and the roots come out as 3, 1, 2.
                phi = Math.Atan(Math.Sqrt(precision) / q) / 3.0;
                D = Math.Sqrt(D);
                cosinus = Math.Cos(phi);
                sinus = Math.Sin(phi);
                if (Math.Abs(phi) > Math.PI) { throw new Exception("EigenValues: invalid solution phi - too high!"); }
                if (q >= 0) {
                    eigval[0] = p + 2 * D * cosinus;
                    eigval[1] = p - D * (cosinus + Math.Sqrt(3) * sinus);
                    eigval[2] = p - D * (cosinus - Math.Sqrt(3) * sinus);
                } else {
                    eigval[0] = p - 2 * D * cosinus;
                    eigval[1] = p + D * (cosinus + Math.Sqrt(3) * sinus);
                    eigval[2] = p + D * (cosinus - Math.Sqrt(3) * sinus);
                }
            } else if (precision < 0) {
                // A tiny negative discriminant is treated as a double root: one root at p plus or
                // minus 2 sqrt(D), and two at p minus or plus sqrt(D).
                if (precision < -Constants.ZERO) { throw new Exception("EigenValues: invalid solution (D<0)-high relative error!"); }
                D = Math.Sqrt(D);
                if (q >= 0) {
                    eigval[0] = p + 2 * D;
                    eigval[1] = eigval[2] = p - D;
                } else {
                    eigval[0] = p - 2 * D;
                    eigval[1] = eigval[2] = p + D;
                }
            }

            // Reorders the roots so that eigval[0] >= eigval[1] >= eigval[2]; the diag(3,1,2)
            // example ends as 3, 2, 1.
            for (int i = 2; i > 0; i--) {
                for (int j = 0; j < i; j++) {
                    if (eigval[i] > eigval[j]) { pom = eigval[j]; eigval[j] = eigval[i]; eigval[i] = pom; }
                }
            }
            return eigval;
        }

        // correction of rotation matrix to be right-oriented
        public Tensor AxisControl() {
            // t is the cross product of the first two columns. If the third column equals -t
            // within about 1e-15, the copy's third column is negated; if it equals t, the copy is
            // returned unchanged; anything else throws. Identity with x[8] = -1 gets x[8] flipped
            // to +1.
            if (n_lines != n_columns || n_lines != 3) { throw new Exception("AxisControl: invalid Tensor size!"); }
            double[] t = new double[3];
            Tensor ores = new Tensor(this);
            t[0] = x[3] * x[7] - x[4] * x[6];
            t[1] = x[6] * x[1] - x[7] * x[0];
            t[2] = x[0] * x[4] - x[1] * x[3];
            if (Math.Abs(t[0] + x[2]) < 9.999999999999999e-16 && Math.Abs(t[1] + x[5]) < 9.999999999999999e-16 && Math.Abs(t[2] + x[8]) < 9.999999999999999e-16) { ores.x[2] *= -1; ores.x[5] *= -1; ores.x[8] *= -1; } else if ((Math.Abs(t[0] - x[2]) < 9.999999999999999e-16) && Math.Abs(t[1] - x[5]) < 9.999999999999999e-16 && Math.Abs(t[2] - x[8]) < 9.999999999999999e-16) { } else { throw new Exception("axisControl: Tensor isn't orthogonal!"); }
            return ores;
        }


        // static procedure, because an user should have instance of mat_of_transform itself, no need of an instance of mat_of_rotation
        public static Tensor TransformationEulerAngles_zyz(double phi, double theta, double beta) {
            // Builds a 3x3 matrix from the angles phi, theta and beta. Assignments are grouped by
            // column, so ores[2,0] = cos(phi) sin(theta) is the third row, first column. All
            // angles zero give the identity.
            Tensor ores = new Tensor(3, 3);
            ores[0, 0] = Math.Cos(phi) * Math.Cos(theta) * Math.Cos(beta) - Math.Sin(phi) * Math.Sin(beta);
            ores[1, 0] = -Math.Cos(phi) * Math.Cos(theta) * Math.Sin(beta) - Math.Sin(phi) * Math.Cos(beta);
            ores[2, 0] = Math.Cos(phi) * Math.Sin(theta);

            ores[0, 1] = Math.Sin(phi) * Math.Cos(theta) * Math.Cos(beta) + Math.Cos(phi) * Math.Sin(beta);
            ores[1, 1] = -Math.Sin(phi) * Math.Cos(theta) * Math.Sin(beta) + Math.Cos(phi) * Math.Cos(beta);
            ores[2, 1] = Math.Sin(phi) * Math.Sin(theta);

            ores[0, 2] = -Math.Sin(theta) * Math.Cos(beta);
            ores[1, 2] = Math.Sin(theta) * Math.Sin(beta);
            ores[2, 2] = Math.Cos(theta);

            return ores;
        }

        public Tensor TransformationEulerAngles_zyz() {
            // Reads phi, theta and beta from this 3-vector in that order and delegates to the
            // static overload.
            if (order != 1 || n_lines != 3) { throw new Exception("Tensor: TransformationEulerAngles_zyz: invalid tensor of angles!"); }
            return TransformationEulerAngles_zyz(value(0), value(1), value(2));
        }

        public Tensor TransformationForStress() {
            // Builds a 6x6 matrix from a 3x3 matrix R using the 3 = (1,2), 4 = (0,2), 5 = (0,1)
            // numbering. Normal rows carry a factor 2 in the shear columns, shear rows carry none,
            // and R = identity gives the 6x6 identity.
            if (order != 2 || n_lines != 3 || n_columns != 3) { throw new Exception("Tensor: TransformationForStress: invalid tensor of angles!"); }

            Tensor ores = new Tensor(6, 6);

            ores[0, 0] = value(0, 0) * value(0, 0);
            ores[0, 1] = value(0, 1) * value(0, 1);
            ores[0, 2] = value(0, 2) * value(0, 2);
            ores[0, 3] = 2 * value(0, 1) * value(0, 2);
            ores[0, 4] = 2 * value(0, 0) * value(0, 2);
            ores[0, 5] = 2 * value(0, 0) * value(0, 1);

            ores[1, 0] = value(1, 0) * value(1, 0);
            ores[1, 1] = value(1, 1) * value(1, 1);
            ores[1, 2] = value(1, 2) * value(1, 2);
            ores[1, 3] = 2 * value(1, 1) * value(1, 2);
            ores[1, 4] = 2 * value(1, 0) * value(1, 2);
            ores[1, 5] = 2 * value(1, 0) * value(1, 1);

            ores[2, 0] = value(2, 0) * value(2, 0);
            ores[2, 1] = value(2, 1) * value(2, 1);
            ores[2, 2] = value(2, 2) * value(2, 2);
            ores[2, 3] = 2 * value(2, 1) * value(2, 2);
            ores[2, 4] = 2 * value(2, 0) * value(2, 2);
            ores[2, 5] = 2 * value(2, 0) * value(2, 1);

            ores[3, 0] = value(2, 0) * value(1, 0);
            ores[3, 1] = value(2, 1) * value(1, 1);
            ores[3, 2] = value(2, 2) * value(1, 2);
            ores[3, 3] = value(2, 1) * value(1, 2) + value(2, 2) * value(1, 1);
            ores[3, 4] = value(2, 2) * value(1, 0) + value(2, 0) * value(1, 2);
            ores[3, 5] = value(2, 0) * value(1, 1) + value(2, 1) * value(1, 0);

            ores[4, 0] = value(2, 0) * value(0, 0);
            ores[4, 1] = value(2, 1) * value(0, 1);
            ores[4, 2] = value(2, 2) * value(0, 2);
            ores[4, 3] = value(2, 1) * value(0, 2) + value(2, 2) * value(0, 1);
            ores[4, 4] = value(2, 2) * value(0, 0) + value(2, 0) * value(0, 2);
            ores[4, 5] = value(2, 1) * value(0, 0) + value(2, 0) * value(0, 1);

            ores[5, 0] = value(1, 0) * value(0, 0);
            ores[5, 1] = value(1, 1) * value(0, 1);
            ores[5, 2] = value(1, 2) * value(0, 2);
            ores[5, 3] = value(1, 2) * value(0, 1) + value(1, 1) * value(0, 2);
            ores[5, 4] = value(1, 2) * value(0, 0) + value(1, 0) * value(0, 2);
            ores[5, 5] = value(1, 1) * value(0, 0) + value(1, 0) * value(0, 1);

            return ores;
        }

        /// <summary>
        /// Returns the transpose of the strain transformation built from this matrix, wrapped in a
        /// new copy.
        /// </summary>
        public Tensor TransformationForStressInverse() { return new Tensor(TransformationForStrain().Transposition()); }

        /// <summary>
        /// Counterpart of TransformationForStress with the factor 2 moved: here the shear rows
        /// carry it in the normal columns, and the normal rows have none.
        /// </summary>
        public Tensor TransformationForStrain() {
            if (order != 2 || n_lines != 3 || n_columns != 3) {
                throw new Exception("Tensor: TransformationForStrain: invalid tensor of angles!");
            }

            Tensor ores = new Tensor(6, 6);

            ores[0, 0] = value(0, 0) * value(0, 0);
            ores[0, 1] = value(0, 1) * value(0, 1);
            ores[0, 2] = value(0, 2) * value(0, 2);
            ores[0, 3] = value(0, 1) * value(0, 2);
            ores[0, 4] = value(0, 0) * value(0, 2);
            ores[0, 5] = value(0, 0) * value(0, 1);

            ores[1, 0] = value(1, 0) * value(1, 0);
            ores[1, 1] = value(1, 1) * value(1, 1);
            ores[1, 2] = value(1, 2) * value(1, 2);
            ores[1, 3] = value(1, 1) * value(1, 2);
            ores[1, 4] = value(1, 0) * value(1, 2);
            ores[1, 5] = value(1, 0) * value(1, 1);

            ores[2, 0] = value(2, 0) * value(2, 0);
            ores[2, 1] = value(2, 1) * value(2, 1);
            ores[2, 2] = value(2, 2) * value(2, 2);
            ores[2, 3] = value(2, 1) * value(2, 2);
            ores[2, 4] = value(2, 0) * value(2, 2);
            ores[2, 5] = value(2, 0) * value(2, 1);

            ores[3, 0] = 2 * value(2, 0) * value(1, 0);
            ores[3, 1] = 2 * value(2, 1) * value(1, 1);
            ores[3, 2] = 2 * value(2, 2) * value(1, 2);
            ores[3, 3] = value(2, 1) * value(1, 2) + value(2, 2) * value(1, 1);
            ores[3, 4] = value(2, 2) * value(1, 0) + value(2, 0) * value(1, 2);
            ores[3, 5] = value(2, 0) * value(1, 1) + value(2, 1) * value(1, 0);

            ores[4, 0] = 2 * value(2, 0) * value(0, 0);
            ores[4, 1] = 2 * value(2, 1) * value(0, 1);
            ores[4, 2] = 2 * value(2, 2) * value(0, 2);
            ores[4, 3] = value(2, 1) * value(0, 2) + value(2, 2) * value(0, 1);
            ores[4, 4] = value(2, 2) * value(0, 0) + value(2, 0) * value(0, 2);
            ores[4, 5] = value(2, 1) * value(0, 0) + value(2, 0) * value(0, 1);

            ores[5, 0] = 2 * value(1, 0) * value(0, 0);
            ores[5, 1] = 2 * value(1, 1) * value(0, 1);
            ores[5, 2] = 2 * value(1, 2) * value(0, 2);
            ores[5, 3] = value(1, 2) * value(0, 1) + value(1, 1) * value(0, 2);
            ores[5, 4] = value(1, 2) * value(0, 0) + value(1, 0) * value(0, 2);
            ores[5, 5] = value(1, 1) * value(0, 0) + value(1, 0) * value(0, 1);

            return ores;
        }

        /// <summary>
        /// Returns the transpose of the stress transformation built from this matrix, wrapped in a
        /// new copy.
        /// </summary>
        public Tensor TransformationForStrainInverse() { return new Tensor(TransformationForStress().Transposition()); }

        public Tensor RotationOf4thOrderTensor(Tensor TransformationMatrix) {
            // Transforms every index with the same matrix: ores_ijkl = sum over m, n, o, p of R_im
            // R_jn R_ko R_lp this_mnop, 3^8 = 6561 terms. ores starts at zero so += accumulates,
            // and R = identity returns a copy of this tensor's values.
            if (order != 4 || n_lines != 3 || n_columns != 3 || n_lines2 != 3 || n_columns2 != 3 ||
                TransformationMatrix.which_order != 2 || TransformationMatrix.how_many_lines != 3 || TransformationMatrix.how_many_columns != 3) {
                throw new Exception("Tensor: TransformationOfStiffnessTensor: invalid tensor!");
            }

            Tensor ores = new Tensor(3, 3, 3, 3);

            for (int i = 0; i < 3; i++) {
                for (int j = 0; j < 3; j++) {
                    for (int k = 0; k < 3; k++) {
                        for (int l = 0; l < 3; l++) {
                            for (int m = 0; m < 3; m++) {
                                for (int n = 0; n < 3; n++) {
                                    for (int o = 0; o < 3; o++) {
                                        for (int p = 0; p < 3; p++) {
                                            ores[i, j, k, l] += this[m, n, o, p] * TransformationMatrix[i, m] * TransformationMatrix[j, n] *
                                                TransformationMatrix[k, o] * TransformationMatrix[l, p];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ores;
        }

        // mainly 2D problem, no conversion to transverse axis
        public Tensor Conversion4thTo2ndOrderStiffness() {
            // Packs a 3x3x3x3 tensor into 6x6 with the 0 to 2 then 3 = (1,2), 4 = (0,2), 5 = (0,1)
            // numbering. Rows take one ordering of their pair; shear columns average both
            // orderings. For StiffnessTensor(200, 0.25), result[3,3] = 0.5*(80+80) = 80, as in
            // StiffnessMatrix.
            if (order != 4 || n_lines != 3 || n_columns != 3 || n_lines2 != 3 || n_columns2 != 3) {
                throw new Exception("Tensor: Conversion4thTo2ndOrderStiffness(): invalid tensor size!");
            }
            Tensor result = new Tensor(6, 6);

            result[0, 0] = this[0, 0, 0, 0];	// columns and rows
            result[0, 1] = this[0, 0, 1, 1];
            result[0, 2] = this[0, 0, 2, 2];
            result[0, 3] = 0.5 * (this[0, 0, 1, 2] + this[0, 0, 2, 1]);
            result[0, 4] = 0.5 * (this[0, 0, 0, 2] + this[0, 0, 2, 0]);
            result[0, 5] = 0.5 * (this[0, 0, 0, 1] + this[0, 0, 1, 0]);

            result[1, 0] = this[1, 1, 0, 0];
            result[1, 1] = this[1, 1, 1, 1];
            result[1, 2] = this[1, 1, 2, 2];
            result[1, 3] = 0.5 * (this[1, 1, 1, 2] + this[1, 1, 2, 1]);
            result[1, 4] = 0.5 * (this[1, 1, 0, 2] + this[1, 1, 2, 0]);
            result[1, 5] = 0.5 * (this[1, 1, 0, 1] + this[1, 1, 1, 0]);

            result[2, 0] = this[2, 2, 0, 0];
            result[2, 1] = this[2, 2, 1, 1];
            result[2, 2] = this[2, 2, 2, 2];
            result[2, 3] = 0.5 * (this[2, 2, 1, 2] + this[2, 2, 2, 1]);
            result[2, 4] = 0.5 * (this[2, 2, 0, 2] + this[2, 2, 2, 0]);
            result[2, 5] = 0.5 * (this[2, 2, 0, 1] + this[2, 2, 1, 0]);

            result[3, 0] = this[1, 2, 0, 0];
            result[3, 1] = this[1, 2, 1, 1];
            result[3, 2] = this[1, 2, 2, 2];
            result[3, 3] = 0.5 * (this[1, 2, 1, 2] + this[1, 2, 2, 1]);
            result[3, 4] = 0.5 * (this[1, 2, 0, 2] + this[1, 2, 2, 0]);
            result[3, 5] = 0.5 * (this[1, 2, 0, 1] + this[1, 2, 1, 0]);

            result[4, 0] = this[0, 2, 0, 0];
            result[4, 1] = this[0, 2, 1, 1];
            result[4, 2] = this[0, 2, 2, 2];
            result[4, 3] = 0.5 * (this[0, 2, 1, 2] + this[0, 2, 2, 1]);
            result[4, 4] = 0.5 * (this[0, 2, 0, 2] + this[0, 2, 2, 0]);
            result[4, 5] = 0.5 * (this[0, 2, 0, 1] + this[0, 2, 1, 0]);

            result[5, 0] = this[0, 1, 0, 0];
            result[5, 1] = this[0, 1, 1, 1];
            result[5, 2] = this[0, 1, 2, 2];
            result[5, 3] = 0.5 * (this[0, 1, 1, 2] + this[0, 1, 2, 1]);
            result[5, 4] = 0.5 * (this[0, 1, 0, 2] + this[0, 1, 2, 0]);
            result[5, 5] = 0.5 * (this[0, 1, 0, 1] + this[0, 1, 1, 0]);

            return result;
        }

        // mainly 2D problem, no conversion to transverse axis
        public Tensor Conversion4thTo2ndOrderCompliance() {
            // Shear columns sum both orderings and shear rows sum both row orderings; the
            // shear-shear block doubles the column sum. For ComplianceTensor(200, 0.25),
            // result[3,3] = 2*(0.003125+0.003125) = 0.0125 = 1/80, as in ComplianceMatrix.
            if (order != 4 || n_lines != 3 || n_columns != 3 || n_lines2 != 3 || n_columns2 != 3) {
                throw new Exception("Tensor: Conversion4thTo2ndOrderCompliance(): invalid tensor size!");
            }
            Tensor result = new Tensor(6, 6);

            result[0, 0] = this[0, 0, 0, 0];	// columns and rows
            result[0, 1] = this[0, 0, 1, 1];
            result[0, 2] = this[0, 0, 2, 2];
            result[0, 3] = this[0, 0, 1, 2] + this[0, 0, 2, 1];
            result[0, 4] = this[0, 0, 0, 2] + this[0, 0, 2, 0];
            result[0, 5] = this[0, 0, 0, 1] + this[0, 0, 1, 0];

            result[1, 0] = this[1, 1, 0, 0];
            result[1, 1] = this[1, 1, 1, 1];
            result[1, 2] = this[1, 1, 2, 2];
            result[1, 3] = this[1, 1, 1, 2] + this[1, 1, 2, 1];
            result[1, 4] = this[1, 1, 0, 2] + this[1, 1, 2, 0];
            result[1, 5] = this[1, 1, 0, 1] + this[1, 1, 1, 0];

            result[2, 0] = this[2, 2, 0, 0];
            result[2, 1] = this[2, 2, 1, 1];
            result[2, 2] = this[2, 2, 2, 2];
            result[2, 3] = this[2, 2, 1, 2] + this[2, 2, 2, 1];
            result[2, 4] = this[2, 2, 0, 2] + this[2, 2, 2, 0];
            result[2, 5] = this[2, 2, 0, 1] + this[2, 2, 1, 0];

            result[3, 0] = this[1, 2, 0, 0] + this[2, 1, 0, 0];
            result[3, 1] = this[1, 2, 1, 1] + this[2, 1, 1, 1];
            result[3, 2] = this[1, 2, 2, 2] + this[2, 1, 2, 2];
            result[3, 3] = 2 * (this[1, 2, 1, 2] + this[1, 2, 2, 1]);
            result[3, 4] = 2 * (this[1, 2, 0, 2] + this[1, 2, 2, 0]);
            result[3, 5] = 2 * (this[1, 2, 0, 1] + this[1, 2, 1, 0]);

            result[4, 0] = this[0, 2, 0, 0] + this[2, 0, 0, 0];
            result[4, 1] = this[0, 2, 1, 1] + this[2, 0, 1, 1];
            result[4, 2] = this[0, 2, 2, 2] + this[2, 0, 2, 2];
            result[4, 3] = 2 * (this[0, 2, 1, 2] + this[0, 2, 2, 1]);
            result[4, 4] = 2 * (this[0, 2, 0, 2] + this[0, 2, 2, 0]);
            result[4, 5] = 2 * (this[0, 2, 0, 1] + this[0, 2, 1, 0]);

            result[5, 0] = this[0, 1, 0, 0] + this[1, 0, 0, 0];
            result[5, 1] = this[0, 1, 1, 1] + this[1, 0, 1, 1];
            result[5, 2] = this[0, 1, 2, 2] + this[1, 0, 2, 2];
            result[5, 3] = 2 * (this[0, 1, 1, 2] + this[0, 1, 2, 1]);
            result[5, 4] = 2 * (this[0, 1, 0, 2] + this[0, 1, 2, 0]);
            result[5, 5] = 2 * (this[0, 1, 0, 1] + this[0, 1, 1, 0]);

            return result;
        }

        // mainly 2D problem, no conversion to transverse axis
        public Tensor Conversion4thTo2ndOrderEshelby() {
            // Rows 0 to 2 match the stiffness packing. Rows 3 to 5 double the normal columns and
            // sum, without halving, the two orderings of each shear column.
            if (order != 4 || n_lines != 3 || n_columns != 3 || n_lines2 != 3 || n_columns2 != 3) {
                throw new Exception("Tensor: Conversion4thTo2ndOrderStiffness(): invalid tensor size!");
            }
            Tensor result = new Tensor(6, 6);

            result[0, 0] = this[0, 0, 0, 0];	// columns and rows
            result[0, 1] = this[0, 0, 1, 1];
            result[0, 2] = this[0, 0, 2, 2];
            result[0, 3] = 0.5 * (this[0, 0, 1, 2] + this[0, 0, 2, 1]);
            result[0, 4] = 0.5 * (this[0, 0, 0, 2] + this[0, 0, 2, 0]);
            result[0, 5] = 0.5 * (this[0, 0, 0, 1] + this[0, 0, 1, 0]);

            result[1, 0] = this[1, 1, 0, 0];
            result[1, 1] = this[1, 1, 1, 1];
            result[1, 2] = this[1, 1, 2, 2];
            result[1, 3] = 0.5 * (this[1, 1, 1, 2] + this[1, 1, 2, 1]);
            result[1, 4] = 0.5 * (this[1, 1, 0, 2] + this[1, 1, 2, 0]);
            result[1, 5] = 0.5 * (this[1, 1, 0, 1] + this[1, 1, 1, 0]);

            result[2, 0] = this[2, 2, 0, 0];
            result[2, 1] = this[2, 2, 1, 1];
            result[2, 2] = this[2, 2, 2, 2];
            result[2, 3] = 0.5 * (this[2, 2, 1, 2] + this[2, 2, 2, 1]);
            result[2, 4] = 0.5 * (this[2, 2, 0, 2] + this[2, 2, 2, 0]);
            result[2, 5] = 0.5 * (this[2, 2, 0, 1] + this[2, 2, 1, 0]);

            result[3, 0] = 2 * this[1, 2, 0, 0];
            result[3, 1] = 2 * this[1, 2, 1, 1];
            result[3, 2] = 2 * this[1, 2, 2, 2];
            result[3, 3] = this[1, 2, 1, 2] + this[1, 2, 2, 1];
            result[3, 4] = this[1, 2, 0, 2] + this[1, 2, 2, 0];
            result[3, 5] = this[1, 2, 0, 1] + this[1, 2, 1, 0];

            result[4, 0] = 2 * this[0, 2, 0, 0];
            result[4, 1] = 2 * this[0, 2, 1, 1];
            result[4, 2] = 2 * this[0, 2, 2, 2];
            result[4, 3] = this[0, 2, 1, 2] + this[0, 2, 2, 1];
            result[4, 4] = this[0, 2, 0, 2] + this[0, 2, 2, 0];
            result[4, 5] = this[0, 2, 0, 1] + this[0, 2, 1, 0];

            result[5, 0] = 2 * this[0, 1, 0, 0];
            result[5, 1] = 2 * this[0, 1, 1, 1];
            result[5, 2] = 2 * this[0, 1, 2, 2];
            result[5, 3] = this[0, 1, 1, 2] + this[0, 1, 2, 1];
            result[5, 4] = this[0, 1, 0, 2] + this[0, 1, 2, 0];
            result[5, 5] = this[0, 1, 0, 1] + this[0, 1, 1, 0];

            return result;
        }

        public Tensor Conversion2ndTo4thOrderStiffness() { // válido pouze pro symetrické tensory
            // Unpacks a 6x6 into 3x3x3x3 by writing each entry to every ordering of its two pairs,
            // reversing Conversion4thTo2ndOrderStiffness for a tensor with minor symmetry.
            if (order != 2 || n_lines != 6 || n_columns != 6) { throw new Exception("Tensor: Conversion2thTo4ndOrderStiffness(): invalid tensor size!!!"); }

            // The symmetry tolerance is Constants.SMALL times the smallest nonzero absolute entry,
            // so it scales with the data.
            double ztol = Constants.SMALL * MinAbsNonZeroElement(this);
            // Mirrored entries differing by more than ztol make the method throw, so only matrices
            // symmetric within that tolerance are unpacked.
            if (Math.Abs(this[0, 1] - this[1, 0]) > ztol || Math.Abs(this[0, 2] - this[2, 0]) > ztol || Math.Abs(this[0, 3] - this[3, 0]) > ztol ||
                Math.Abs(this[0, 4] - this[4, 0]) > ztol || Math.Abs(this[0, 5] - this[5, 0]) > ztol || Math.Abs(this[1, 2] - this[2, 1]) > ztol ||
                Math.Abs(this[1, 3] - this[3, 1]) > ztol || Math.Abs(this[1, 4] - this[4, 1]) > ztol || Math.Abs(this[1, 5] - this[5, 1]) > ztol ||
                Math.Abs(this[2, 3] - this[3, 2]) > ztol || Math.Abs(this[2, 4] - this[4, 2]) > ztol ||
                Math.Abs(this[2, 5] - this[5, 2]) > ztol ||
                Math.Abs(this[3, 4] - this[4, 3]) > ztol || Math.Abs(this[3, 5] - this[5, 3]) > ztol || Math.Abs(this[4, 5] - this[5, 4]) > ztol) { throw new Exception("Tensor: Conversion2thTo4ndOrderStiffness(): stiffness matrix is fully anisotropic!!!"); }

            Tensor result = new Tensor(3, 3, 3, 3);

            result[0, 0, 0, 0] = this[0, 0];
            result[0, 0, 1, 1] = this[0, 1];
            result[0, 0, 2, 2] = this[0, 2];
            result[0, 0, 1, 2] = result[0, 0, 2, 1] = this[0, 3];
            result[0, 0, 0, 2] = result[0, 0, 2, 0] = this[0, 4];
            result[0, 0, 0, 1] = result[0, 0, 1, 0] = this[0, 5];

            result[1, 1, 0, 0] = this[1, 0];
            result[1, 1, 1, 1] = this[1, 1];
            result[1, 1, 2, 2] = this[1, 2];
            result[1, 1, 1, 2] = result[1, 1, 2, 1] = this[1, 3];
            result[1, 1, 0, 2] = result[1, 1, 2, 0] = this[1, 4];
            result[1, 1, 0, 1] = result[1, 1, 1, 0] = this[1, 5];

            result[2, 2, 0, 0] = this[2, 0];
            result[2, 2, 1, 1] = this[2, 1];
            result[2, 2, 2, 2] = this[2, 2];
            result[2, 2, 1, 2] = result[2, 2, 2, 1] = this[2, 3];
            result[2, 2, 0, 2] = result[2, 2, 2, 0] = this[2, 4];
            result[2, 2, 0, 1] = result[2, 2, 1, 0] = this[2, 5];

            result[1, 2, 0, 0] = result[2, 1, 0, 0] = this[3, 0];
            result[1, 2, 1, 1] = result[2, 1, 1, 1] = this[3, 1];
            result[1, 2, 2, 2] = result[2, 1, 2, 2] = this[3, 2];

            result[1, 2, 1, 2] = result[2, 1, 1, 2] = result[1, 2, 2, 1] = result[2, 1, 2, 1] = this[3, 3];
            result[1, 2, 0, 2] = result[2, 1, 0, 2] = result[1, 2, 2, 0] = result[2, 1, 2, 0] = this[3, 4];
            result[1, 2, 0, 1] = result[2, 1, 0, 1] = result[1, 2, 1, 0] = result[2, 1, 1, 0] = this[3, 5];

            result[0, 2, 0, 0] = result[2, 0, 0, 0] = this[4, 0];
            result[0, 2, 1, 1] = result[2, 0, 1, 1] = this[4, 1];
            result[0, 2, 2, 2] = result[2, 0, 2, 2] = this[4, 2];

            result[0, 2, 1, 2] = result[2, 0, 1, 2] = result[0, 2, 2, 1] = result[2, 0, 2, 1] = this[4, 3];
            result[0, 2, 0, 2] = result[2, 0, 0, 2] = result[0, 2, 2, 0] = result[2, 0, 2, 0] = this[4, 4];
            result[0, 2, 0, 1] = result[2, 0, 0, 1] = result[0, 2, 1, 0] = result[2, 0, 1, 0] = this[4, 5];

            result[0, 1, 0, 0] = result[1, 0, 0, 0] = this[5, 0];
            result[0, 1, 1, 1] = result[1, 0, 1, 1] = this[5, 1];
            result[0, 1, 2, 2] = result[1, 0, 2, 2] = this[5, 2];

            result[0, 1, 1, 2] = result[1, 0, 1, 2] = result[0, 1, 2, 1] = result[1, 0, 2, 1] = this[5, 3];
            result[0, 1, 0, 2] = result[1, 0, 0, 2] = result[0, 1, 2, 0] = result[1, 0, 2, 0] = this[5, 4];
            result[0, 1, 0, 1] = result[1, 0, 0, 1] = result[0, 1, 1, 0] = result[1, 0, 1, 0] = this[5, 5];

            return result;
        }

        /// <summary>
        /// Returns a copy of this 3-vector in descending order and reports the applied permutation
        /// as a code from 0 to 5 for Unsort. For (1,3,2), the middle value is largest and 1 &lt; 2,
        /// so code 4 gives (3,2,1), and Unsort(4) restores (1,3,2).
        /// </summary>
        public Tensor Sort(out int sequence) {
            if (order != 1 || n_lines != 3) { throw new Exception("Tensor: Sort: invalid tensor size!"); }
            double pom;
            Tensor result = new Tensor(this);
            // Ties take the first matching branch; three equal values move nothing and give code
            // 0.
            if (result[0] == result[1] && result[0] == result[2]) { sequence = 0; } else if (result[0] == result[1]) {
                if (result[0] > result[2]) { sequence = 0; } else { pom = result[0]; result[0] = result[2]; result[2] = pom; sequence = 3; }
            } else if (result[0] == result[2]) {
                if (result[0] > result[1]) { pom = result[1]; result[1] = result[2]; result[2] = pom; sequence = 1; } else {
                    pom = result[0]; result[0] = result[1]; result[1] = pom; sequence = 2;
                }
            } else if (result[1] == result[2]) {
                if (result[1] > result[0]) { pom = result[0]; result[0] = result[2]; result[2] = pom; sequence = 5; } else { sequence = 0; }
            } else if (result[0] > result[1] && result[0] > result[2]) {
                if (result[1] > result[2]) { sequence = 0; } else { pom = result[1]; result[1] = result[2]; result[2] = pom; sequence = 1; }
            } else if (result[1] > result[0] && result[1] > result[2]) {
                if (result[0] > result[2]) { pom = result[0]; result[0] = result[1]; result[1] = pom; sequence = 2; }
                else {
                    pom = result[0]; result[0] = result[1]; result[1] = result[2]; result[2] = pom; sequence = 4;
                }
            } else if (result[0] > result[1]) { pom = result[0]; result[0] = result[2]; result[2] = result[1]; result[1] = pom; sequence = 3; } else { pom = result[0]; result[0] = result[2]; result[2] = pom; sequence = 5; }

            return result;
        }
        /// <summary>
        /// Packs three numbers into a vector through the indexer and sorts it.
        /// </summary>
        public static Tensor Sort(double x0, double x1, double x2, out int sequence) { return new Tensor(3) { [0] = x0, [1] = x1, [2] = x2 }.Sort(out sequence); }
        /// <summary>
        /// Undoes the permutation that Sort reported. A 3-vector is permuted directly. A 3x3 matrix
        /// gets its diagonal permuted, or its rows and columns swapped together. A 6x6 matrix swaps
        /// normal and shear indices together, and any other shape throws.
        /// </summary>
        public Tensor Unsort(int sequence) {
            Tensor ores = new Tensor(this); double pom;
            int[] swaps = new int[3];

            if (ores.order == 1 && ores.n_lines == 3) {
                switch (sequence) {
                    case 0:
                        break;
                    case 1:
                        pom = ores[1];
                        ores[1] = ores[2];
                        ores[2] = pom;
                        break;
                    case 2:
                        pom = ores[0];
                        ores[0] = ores[1];
                        ores[1] = pom;
                        break;
                    case 3:
                        pom = ores[0];
                        ores[0] = ores[1];
                        ores[1] = ores[2];
                        ores[2] = pom;
                        break;
                    case 4:
                        pom = ores[0];
                        ores[0] = ores[2];
                        ores[2] = ores[1];
                        ores[1] = pom;
                        break;
                    case 5:
                        pom = ores[0];
                        ores[0] = ores[2];
                        ores[2] = pom;
                        break;
                    default: throw new Exception("Inclusion: Unsort: wrong sequence!");
                }
            }
            // dvedimenzionální tenzor
            else if (ores.order == 2 && ores.n_lines == 3 && ores.n_columns == 3) {
                // An exact-zero test on the six off-diagonal positions selects the diagonal-only
                // path.
                if (ores.x[1] == 0 && ores.x[2] == 0 && ores.x[3] == 0 && ores.x[5] == 0 && ores.x[6] == 0 && ores.x[7] == 0) {
                    switch (sequence) {
                        case 0:
                            break;
                        case 1:
                            pom = ores[1, 1];
                            ores[1, 1] = ores[2, 2];
                            ores[2, 2] = pom;
                            break;
                        case 2:
                            pom = ores[0, 0];
                            ores[0, 0] = ores[1, 1];
                            ores[1, 1] = pom;
                            break;
                        case 3:
                            pom = ores[0, 0];
                            ores[0, 0] = ores[1, 1];
                            ores[1, 1] = ores[2, 2];
                            ores[2, 2] = pom;
                            break;
                        case 4:
                            pom = ores[0, 0];
                            ores[0, 0] = ores[2, 2];
                            ores[2, 2] = ores[1, 1];
                            ores[1, 1] = pom;
                            break;
                        case 5:
                            pom = ores[0, 0];
                            ores[0, 0] = ores[2, 2];
                            ores[2, 2] = pom;
                            break;
                        default: throw new Exception("Tensor: Unsort: wrong sequence!");
                    }
                } else {
                    int i;
                    int how_many_swicths = 0;

                    switch (sequence) {
                        case 0:
                            how_many_swicths = 0;
                            break;
                        case 1:
                            swaps[0] = 1; swaps[1] = 2; how_many_swicths = 2;
                            break;
                        case 2:
                            swaps[0] = 0; swaps[1] = 1; how_many_swicths = 2;
                            break;
                        case 3:
                            swaps[0] = 0; swaps[1] = 1; swaps[2] = 2; how_many_swicths = 3;
                            break;
                        case 4:
                            swaps[0] = 0; swaps[1] = 2; swaps[2] = 1; how_many_swicths = 3;
                            break;
                        case 5:
                            swaps[0] = 0; swaps[1] = 2; how_many_swicths = 2;
                            break;
                        default: throw new Exception("Inclusion: Unsort: wrong sequence!");
                    }

                    // Swaps consecutive listed indices in turn, rows first and then columns; for
                    // code 3 the list 0, 1, 2 means swap 0 with 1, then 1 with 2. This makes one
                    // swap fewer than how_many_swicths.
                    for (int j = 0; j < how_many_swicths - 1; j++) {
                        for (i = 0; i < 3; i++) { pom = ores[swaps[j], i]; ores[swaps[j], i] = ores[swaps[j + 1], i]; ores[swaps[j + 1], i] = pom; }
                        for (i = 0; i < 3; i++) { pom = ores[i, swaps[j]]; ores[i, swaps[j]] = ores[i, swaps[j + 1]]; ores[i, swaps[j + 1]] = pom; }
                    }
                }
            }
            // čtyřdimenzionální tenzor
            else if (ores.order == 2 && ores.n_lines == 6 && ores.n_columns == 6) {
                int i;
                int[] swaps2 = new int[3];
                int how_many_swicths = 0;

                // Each axis swap is paired with the shear slots it affects: exchanging axes 1 and
                // 2 leaves slot 3 = (1,2) alone and exchanges slot 4 = (0,2) with slot 5 = (0,1).
                switch (sequence) {
                    case 0: how_many_swicths = 0; break;
                    case 1: swaps[0] = 1; swaps[1] = 2; swaps2[0] = 4; swaps2[1] = 5; how_many_swicths = 2; break;
                    case 2: swaps[0] = 0; swaps[1] = 1; swaps2[0] = 3; swaps2[1] = 4; how_many_swicths = 2; break;
                    case 3: swaps[0] = 0; swaps[1] = 1; swaps[2] = 2; swaps2[0] = 3; swaps2[1] = 4; swaps2[2] = 5; how_many_swicths = 3; break;
                    case 4: swaps[0] = 0; swaps[1] = 2; swaps[2] = 1; swaps2[0] = 3; swaps2[1] = 5; swaps2[2] = 4; how_many_swicths = 3; break;
                    case 5: swaps[0] = 0; swaps[1] = 2; swaps2[0] = 3; swaps2[1] = 5; how_many_swicths = 2; break;
                    default: throw new Exception("Inclusion: Unsort: wrong sequence!");
                }

                for (int j = 0; j < how_many_swicths - 1; j++) {
                    for (i = 0; i < 6; i++) {
                        pom = ores[swaps[j], i]; ores[swaps[j], i] = ores[swaps[j + 1], i]; ores[swaps[j + 1], i] = pom;
                        pom = ores[swaps2[j], i]; ores[swaps2[j], i] = ores[swaps2[j + 1], i]; ores[swaps2[j + 1], i] = pom;
                    }
                    for (i = 0; i < 6; i++) {
                        pom = ores[i, swaps[j]]; ores[i, swaps[j]] = ores[i, swaps[j + 1]]; ores[i, swaps[j + 1]] = pom;
                        pom = ores[i, swaps2[j]]; ores[i, swaps2[j]] = ores[i, swaps2[j + 1]]; ores[i, swaps2[j + 1]] = pom;
                    }
                }


            } else {
                throw new Exception("Tensor: Unsort: wrong tensor!");
            }

            return ores;
        }

        /// <summary>
        /// Square matrices only; any off-diagonal entry not exactly zero makes the result false.
        /// </summary>
        public bool IsDiagonal {
            get {
                if (order != 2 || n_lines != n_columns) { throw new Exception("Tensor: IsDiagonal: wrong tensor order!"); }
                for (int i = 0; i < n_lines; i++) {
                    for (int j = 0; j < n_lines; j++) {
                        if (this.value(i, j) != 0 && i != j) { return false; }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Like scalar operator *, except that a near-zero oalpha with a +infinity entry, or a
        /// +infinity oalpha with a near-zero entry, skips the product and keeps the copied entry.
        /// So 0 * inf leaves inf instead of NaN, and near zero means below Constants.ZERO in
        /// magnitude.
        /// </summary>
        public static Tensor ConstantTensorProduct(double oalpha, Tensor oright) {
            int i, j, k, l;
            Tensor otensor = new Tensor(oright);

            switch (otensor.which_order) {
                case 1:
                    for (i = 0; i < oright.how_many_lines; i++) {
                        if ((Math.Abs(oalpha) < Constants.ZERO) && oright[i] == double.PositiveInfinity) { continue; }
                        if ((oalpha == double.PositiveInfinity) && (Math.Abs(oright[i]) < Constants.ZERO)) { continue; }
                        otensor[i] = oalpha * oright[i];
                    } break;
                case 2: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            if ((Math.Abs(oalpha) < Constants.ZERO) && oright[i, j] == double.PositiveInfinity) { continue; }
                            if ((oalpha == double.PositiveInfinity) && (Math.Abs(oright[i, j]) < Constants.ZERO)) { continue; }
                            otensor[i, j] = oalpha * oright[i, j];
                        }
                    } break;
                case 3: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oright.how_many_lines2; k++) {
                                if ((Math.Abs(oalpha) < Constants.ZERO) && oright[i, j, k] == double.PositiveInfinity) { continue; }
                                if ((oalpha == double.PositiveInfinity) && (Math.Abs(oright[i, j, k]) < Constants.ZERO)) { continue; }
                                otensor[i, j, k] = oalpha * oright[i, j, k];
                            }
                        }
                    } break;
                case 4: for (i = 0; i < oright.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oright.how_many_lines2; k++) {
                                for (l = 0; l < oright.how_many_columns2; l++) {
                                    if ((Math.Abs(oalpha) < Constants.ZERO) && oright[i, j, k, l] == double.PositiveInfinity) { continue; }
                                    if ((oalpha == double.PositiveInfinity) && (Math.Abs(oright[i, j, k, l]) < Constants.ZERO)) { continue; }
                                    otensor[i, j, k, l] = oalpha * oright[i, j, k, l];
                                }
                            }
                        }
                    } break;
                default: throw new Exception("Tensor: operator*: invalid Tensors order!");
            }
            return otensor;
        }

        /// <summary>
        /// Same shapes and accumulation as operator *, but a term pairing a near-zero factor with
        /// +infinity is left out of the sum, so it contributes nothing rather than NaN.
        /// </summary>
        public static Tensor TensorTensorProduct(Tensor oleft, Tensor oright) {
            if (oleft.which_order == 2 && oright.which_order == 2) { if (oleft.how_many_columns != oright.how_many_lines) { throw new Exception("Tensor: operator*: invalid Tensors size!"); } }
            if (oleft.which_order == 2 && oright.which_order == 1) { if (oleft.how_many_columns != oright.how_many_lines) { throw new Exception("Tensor: operator*: invalid Tensors size!"); } }

            int i, j, k;
            Tensor otensor = new Tensor(oleft.how_many_lines, oright.how_many_columns);
            switch (otensor.which_order) {
                case 1:
                    for (i = 0; i < oleft.how_many_lines; i++) {
                        for (k = 0; k < oleft.how_many_columns; k++) {
                            if (Math.Abs(oleft[i, k]) < Constants.ZERO && oright[k] == double.PositiveInfinity) { continue; }
                            if (oleft[i, k] == double.PositiveInfinity && Math.Abs(oright[k]) < Constants.ZERO) { continue; }
                            otensor[i] = otensor[i] + oleft[i, k] * oright[k];
                        }
                    } break;
                case 2: for (i = 0; i < oleft.how_many_lines; i++) {
                        for (j = 0; j < oright.how_many_columns; j++) {
                            for (k = 0; k < oleft.how_many_columns; k++) {
                                if (Math.Abs(oleft[i, k]) < Constants.ZERO && oright[k, j] == double.PositiveInfinity) { continue; }
                                if (oleft[i, k] == double.PositiveInfinity && Math.Abs(oright[k, j]) < Constants.ZERO) { continue; }
                                otensor[i, j] = otensor[i, j] + oleft[i, k] * oright[k, j];
                            }
                        }
                    } break;
                case 4: throw new Exception("Tensor: operator*: 4th order not defined yet!");
                default: throw new Exception("Tensor: operator*: invalid Tensors order!");
            }
            return otensor;
        }


        #region XML functions
        /// <summary>
        /// Returns an unattached tensor element with name and order attributes. One child holds
        /// each size the order needs, and a final array child holds one elem_ node per entry in
        /// storage order. Index digits are joined without a separator, so entry (1,2) is elem_12,
        /// and numbers use Constants.Separators.FormatProvider.
        /// </summary>
        public System.Xml.XmlElement ToXml(System.Xml.XmlDocument xmldoc, string name) {
            System.Xml.XmlElement xmlelement = xmldoc.CreateElement("tensor");

            System.Xml.XmlAttribute xmlattribute;

            xmlattribute = xmldoc.CreateAttribute("name");
            xmlattribute.Value = name;
            xmlelement.SetAttributeNode(xmlattribute);

            xmlattribute = xmldoc.CreateAttribute("order");
            xmlattribute.Value = Convert.ToString(order, Constants.Separators.FormatProvider);
            xmlelement.SetAttributeNode(xmlattribute);

            System.Xml.XmlElement xmlarray = xmldoc.CreateElement("array");
            System.Xml.XmlElement xmlconstant;

            switch (which_order) {
                case 1:
                    xmlconstant = xmldoc.CreateElement("lines");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    for (int i = 0; i < how_many_lines; i++) {
                        xmlconstant = xmldoc.CreateElement("elem_" + Convert.ToString(i, Constants.Separators.FormatProvider));
                        xmlconstant.InnerText = Convert.ToString(this[i], Constants.Separators.FormatProvider);
                        xmlarray.AppendChild(xmlconstant);
                    }
                    break;
                case 2:
                    xmlconstant = xmldoc.CreateElement("lines");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("columns");
                    xmlconstant.InnerText = Convert.ToString(how_many_columns, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    for (int i = 0; i < how_many_lines; i++) {
                        for (int j = 0; j < how_many_columns; j++) {
                            xmlconstant = xmldoc.CreateElement("elem_" + Convert.ToString(i, Constants.Separators.FormatProvider) +
                                Convert.ToString(j, Constants.Separators.FormatProvider));
                            xmlconstant.InnerText = Convert.ToString(this[i, j], Constants.Separators.FormatProvider);
                            xmlarray.AppendChild(xmlconstant);
                        }
                    }
                    break;
                case 3:
                    xmlconstant = xmldoc.CreateElement("lines");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("columns");
                    xmlconstant.InnerText = Convert.ToString(how_many_columns, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("lines2");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines2, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    for (int i = 0; i < how_many_lines; i++) {
                        for (int j = 0; j < how_many_columns; j++) {
                            for (int k = 0; k < how_many_lines2; k++) {
                                xmlconstant = xmldoc.CreateElement("elem_" + Convert.ToString(i, Constants.Separators.FormatProvider) +
                                    Convert.ToString(j, Constants.Separators.FormatProvider) + Convert.ToString(k, Constants.Separators.FormatProvider));
                                xmlconstant.InnerText = Convert.ToString(this[i, j, k], Constants.Separators.FormatProvider);
                                xmlarray.AppendChild(xmlconstant);
                            }
                        }
                    }
                    break;
                case 4:
                    xmlconstant = xmldoc.CreateElement("lines");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("columns");
                    xmlconstant.InnerText = Convert.ToString(how_many_columns, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("lines2");
                    xmlconstant.InnerText = Convert.ToString(how_many_lines2, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    xmlconstant = xmldoc.CreateElement("columns2");
                    xmlconstant.InnerText = Convert.ToString(how_many_columns2, Constants.Separators.FormatProvider);
                    xmlelement.AppendChild(xmlconstant);

                    for (int i = 0; i < how_many_lines; i++) {
                        for (int j = 0; j < how_many_columns; j++) {
                            for (int k = 0; k < how_many_lines2; k++) {
                                for (int l = 0; l < how_many_columns2; l++) {
                                    xmlconstant = xmldoc.CreateElement("elem_" + Convert.ToString(i, Constants.Separators.FormatProvider) + Convert.ToString(j,
                                    Constants.Separators.FormatProvider) + Convert.ToString(k, Constants.Separators.FormatProvider) + Convert.ToString(l,
                                    Constants.Separators.FormatProvider));
                                    xmlconstant.InnerText = Convert.ToString(this[i, j, k, l], Constants.Separators.FormatProvider);
                                    xmlarray.AppendChild(xmlconstant);
                                }
                            }
                        }
                    }
                    break;
                default:
                    throw new Exception("Save: MatrixToXml: invalid Tensors order!");
            }
            xmlelement.AppendChild(xmlarray);
            return xmlelement;
        }

        // load matrix from xmlnode, return name;
        public string FromXml(System.Xml.XmlNode xmlnode) {
            // Loads values into a tensor that already has the right order and size. The order
            // attribute and size children must match this instance, and children must appear in
            // ToXml's order. Only orders 1 and 2 are read; the name attribute is returned, or "new
            // tensor" if none is given.
            Clear();
            string Name = "new tensor";
            // Stays -1 when no order attribute is present, which the switch below rejects.
            int order_test = -1;
            for (int i = 0; i < xmlnode.Attributes.Count; i++) {
                if (xmlnode.Attributes[i].Name == "name") {
                    Name = xmlnode.Attributes[i].Value;
                } else if (xmlnode.Attributes[i].Name == "order") {
                    if ((int.TryParse(xmlnode.Attributes[i].Value, out order_test) == false) || (order != order_test)) {
                        throw new System.Exception("xml: tensor: wrong order!!!");
                    }
                }
            }
            switch (order_test) {
                case 1:
                    if (xmlnode.ChildNodes.Count != 2) { throw new System.Exception("xml: tensor: 1: wrong nubber of nodes for tensor order!!!"); }
                    int lines;
                    int columns = 0;

                    if (xmlnode.ChildNodes[0].Name == "lines") {
                        if ((int.TryParse(xmlnode.ChildNodes[0].InnerText, out lines) == false) ||
                        (n_lines != lines)) { throw new System.Exception("xml: tensor: 1: wrong lines!!!"); }
                    } else { throw new System.Exception("xml: tensor: 1: wrong node tag!!!"); }

                    if (xmlnode.ChildNodes[1].Name == "array") {
                        // The array must hold exactly one child per entry, named for its index.
                        if (xmlnode.ChildNodes[1].ChildNodes.Count != (lines)) { throw new System.Exception("xml: tensor: 1: wrong number of elements in array!!!"); }
                        for (int i = 0; i < lines; i++) {
                            if (xmlnode.ChildNodes[1].ChildNodes[i].Name != "elem_" + Convert.ToString(i, Constants.Separators.FormatProvider)) {
                                throw new System.Exception("xml: tensor: 1: wrong name of element in array!!!");
                            }
                            x[i] = Functions.StringToDouble(xmlnode.ChildNodes[1].ChildNodes[i].InnerText, "xml: tensor: 1: wrong element!!!");
                        }
                    } else { throw new System.Exception("xml: tensor: 1: wrong node tag!!!"); }
                    break;
                case 2:
                    if (xmlnode.ChildNodes.Count != 3) { throw new System.Exception("xml: tensor: 2: wrong nubber of nodes for tensor order!!!"); }

                    if (xmlnode.ChildNodes[0].Name == "lines") {
                        if ((int.TryParse(xmlnode.ChildNodes[0].InnerText, out lines) == false) ||
                        (n_lines != lines)) { throw new System.Exception("xml: tensor: 2: wrong lines!!!"); }
                    } else { throw new System.Exception("xml: tensor: 2: wrong node tag!!!"); }

                    if (xmlnode.ChildNodes[1].Name == "columns") {
                        if ((int.TryParse(xmlnode.ChildNodes[1].InnerText, out columns) == false) ||
                        (n_columns != columns)) {
                            throw new System.Exception("xml: tensor: 2: wrong columns!!!");
                        }
                    } else { throw new System.Exception("xml: tensor: 2: wrong node tag!!!"); }

                    if (xmlnode.ChildNodes[2].Name == "array") {
                        // Children are matched by position i*columns + j, the same row-major order
                        // in which ToXml wrote them.
                        if (xmlnode.ChildNodes[2].ChildNodes.Count != (lines * columns)) { throw new System.Exception("xml: tensor: 2: wrong number of elements in array!!!"); }
                        for (int i = 0; i < lines; i++) {
                            for (int j = 0; j < columns; j++) {
                                if (xmlnode.ChildNodes[2].ChildNodes[i * columns + j].Name != "elem_" + Convert.ToString(i, Constants.Separators.FormatProvider) +
                                    Convert.ToString(j, Constants.Separators.FormatProvider)) {
                                    throw new System.Exception("xml: tensor: 2: wrong name of element in array!!!");
                                }
                                x[i * columns + j] = Functions.StringToDouble(xmlnode.ChildNodes[2].ChildNodes[i * columns + j].InnerText,
                                "xml: tensor: 2: wrong element!!!");
                            }
                        }
                    } else { throw new System.Exception("xml: tensor: 1: wrong node tag!!!"); }
                    break;
                case 3:
                    throw new System.Exception("xml: tensor: 3: code in progress, just do it alone!!!");
                case 4:
                    throw new System.Exception("xml: tensor: 4: code in progress, just do it alone!!!");
                default:
                    throw new System.Exception("xml: tensor: wrong order!!!");
            }
            return Name;
        }
        #endregion

        /// <summary>
        /// Permutation tensor over three indices: +1 for the cyclic orders of (0,1,2), -1 for the
        /// others, and 0 from the constructor wherever an index repeats.
        /// </summary>
        public static Tensor PermutationTensor() {
            Tensor res = new Tensor(3, 3, 3);
            res[0, 1, 2] = res[1, 2, 0] = res[2, 0, 1] = 1;
            res[0, 2, 1] = res[1, 0, 2] = res[2, 1, 0] = -1;
            return res;
        }
    }
}
